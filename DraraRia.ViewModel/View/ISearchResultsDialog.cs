using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    /// <summary>
    /// The dialog that lists search results.
    /// </summary>
    public interface ISearchResultsDialog : IView
    {
    }
}
