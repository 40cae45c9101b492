/*
 * Each call returns a new ClearSearchQueryCommand bound to the given search query holder.
 */
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Search.Command.ClearSearchQuery
{
    public class ClearSearchQueryCommandFactory : IClearSearchQueryCommandFactory
    {
        public IClearSearchQueryCommand Create(ISearchQueryString searchQueryString)
        {
            return new ClearSearchQueryCommand(searchQueryString);
        }
    }
}
