/*
 * Single entry point that runs one raw query through the search strategies.
 */
using System.Threading.Tasks;

namespace DraraRia.Model.Search.Process
{
    public interface IMapSearcher
    {
        Task Search(string searchQuery);
    }
}
