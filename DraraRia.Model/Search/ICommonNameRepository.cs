/*
 * Supplies all common-name entries asynchronously; CommonNameSearch filters the whole set in
 * memory.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DraraRia.Model.Search
{
    public interface ICommonNameRepository
    {
        Task<IEnumerable<CommonName>> GetCommonNamesAsync();
    }
}
