/*
 * Inserts typed text at the caret in the search query and moves the caret forward.
 */
using System;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Search.Infrastructure;

namespace DraraRia.ViewModel.Keyboard.EnterKeystroke
{
    public class EnterKeystrokeCommand : GenericCommandBase<string>, IEnterKeystrokeCommand
    {
        private readonly ISearchQueryString searchQueryString;

        public EnterKeystrokeCommand(ISearchQueryString searchQueryString)
        {
            this.searchQueryString = searchQueryString;
        }

        protected override void ExecuteInternal(string parameter)
        {
            var caretIndex = searchQueryString.CaretIndex;

            if (searchQueryString.SearchQueryString == null)
            {
                searchQueryString.SearchQueryString = string.Empty;
            }

            // CaretIndex must lie between 0 and the query length, or Insert throws.
            searchQueryString.SearchQueryString = searchQueryString.SearchQueryString.Insert(caretIndex, parameter);
            // For "ab" with the caret at 1, typing "x" gives "axb" with the caret at 2. The caret
            // moves one place whatever the length of the inserted text.
            searchQueryString.CaretIndex = Math.Min(searchQueryString.SearchQueryString.Length, caretIndex + 1);
        }
    }
}
