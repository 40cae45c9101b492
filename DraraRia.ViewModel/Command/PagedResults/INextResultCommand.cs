namespace DraraRia.ViewModel.Command.PagedResults
{
    /// <summary>
    /// Moves to the next result on the page.
    /// </summary>
    public interface INextResultCommand : IPagedResultsCommand
    {
    }
}
