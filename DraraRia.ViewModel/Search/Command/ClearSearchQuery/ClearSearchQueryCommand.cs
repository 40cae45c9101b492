/*
 * Empties the search text through the ISearchQueryString it was given. The command parameter is
 * ignored.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Search.Command.ClearSearchQuery
{
    public class ClearSearchQueryCommand : CommandBase, IClearSearchQueryCommand
    {
        private readonly ISearchQueryString searchQueryString;

        public ClearSearchQueryCommand(ISearchQueryString searchQueryString)
        {
            this.searchQueryString = searchQueryString;
        }

        public override void Execute(object parameter)
        {
            searchQueryString.SearchQueryString = string.Empty;
        }
    }
}
