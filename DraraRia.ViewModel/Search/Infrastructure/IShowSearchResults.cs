/*
 * Declares a settable flag that tells the view whether to show its no-results state.
 */
namespace DraraRia.ViewModel.Search.Infrastructure
{
    public interface IShowSearchResults
    {
        bool ShowNoResults { get; set; }
    }
}
