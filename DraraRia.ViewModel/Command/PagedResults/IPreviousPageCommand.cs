namespace DraraRia.ViewModel.Command.PagedResults
{
    /// <summary>
    /// Moves to the previous page of results.
    /// </summary>
    public interface IPreviousPageCommand : IPagedResultsCommand
    {
    }
}
