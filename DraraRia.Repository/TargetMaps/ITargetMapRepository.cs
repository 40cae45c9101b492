/*
 * Contract for looking up target maps by address and city, with a settable common name.
 */
using System.Collections.Generic;
using DraraRia.Model;

namespace DraraRia.Repository.TargetMaps
{
    public interface ITargetMapRepository
    {
        string CommonName { get; set; }
        IEnumerable<TargetMap> GetTargetMaps(string address, string city);
    }
}
