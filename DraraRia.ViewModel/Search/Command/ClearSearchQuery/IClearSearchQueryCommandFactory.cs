/*
 * Declares a factory that builds the clear-query command over the given search query string
 * holder.
 */
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Search.Command.ClearSearchQuery
{
    public interface IClearSearchQueryCommandFactory
    {
        IClearSearchQueryCommand Create(ISearchQueryString searchQueryString);
    }
}
