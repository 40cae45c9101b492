/*
 * Deletes the character just before the caret in the search query text and moves the caret back
 * one place.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Keyboard.Backspace
{
    public class BackspaceCommand : CommandBase, IBackspaceCommand
    {
        private readonly ISearchQueryString searchQueryString;

        public BackspaceCommand(ISearchQueryString searchQueryString)
        {
            this.searchQueryString = searchQueryString;
        }

        public override void Execute(object parameter)
        {
            // Nothing happens when the query is null or empty, or when the caret is at the start.
            if (string.IsNullOrEmpty(searchQueryString.SearchQueryString) || searchQueryString.CaretIndex == 0)
            {
                return;
            }

            var caretIndex = searchQueryString.CaretIndex;

            if (searchQueryString.SearchQueryString == null)
            {
                searchQueryString.SearchQueryString = string.Empty;
            }

            // For "abc" with the caret at 2, "b" is removed, giving "ac" with the caret at 1.
            searchQueryString.SearchQueryString = searchQueryString.SearchQueryString.Remove(caretIndex - 1, 1);
            searchQueryString.CaretIndex = caretIndex - 1;
        }
    }
}
