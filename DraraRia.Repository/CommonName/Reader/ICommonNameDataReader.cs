/*
 * Contract for one source of common names, loaded on demand.
 */
using System.Collections.Generic;
using DraraRia.Model;

namespace DraraRia.Repository.CommonName.Reader
{
    public interface ICommonNameDataReader
    {
        IList<Model.CommonName> LoadCommonNames();
    }
}
