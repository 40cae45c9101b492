namespace DraraRia.ViewModel.Command.PagedResults
{
    /// <summary>
    /// Moves to the previous result on the page.
    /// </summary>
    public interface IPreviousResultCommand : IPagedResultsCommand
    {
    }
}
