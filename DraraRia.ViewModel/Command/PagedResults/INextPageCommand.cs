namespace DraraRia.ViewModel.Command.PagedResults
{
    /// <summary>
    /// Moves to the next page of results.
    /// </summary>
    public interface INextPageCommand : IPagedResultsCommand
    {
    }
}
