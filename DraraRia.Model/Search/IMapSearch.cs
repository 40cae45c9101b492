/*
 * Contract for one search strategy; MapSearcher hands every query to all three strategies.
 */
using System.Threading.Tasks;

namespace DraraRia.Model.Search
{
    public interface IMapSearch
    {
        Task SearchAsync(string searchQuery);
    }
}
