namespace DraraRia.ViewModel.Core
{
    /// <summary>
    /// Marks paged results whose items are of type T.
    /// </summary>
    public interface IPagedResults<T>
    {
    }
}
