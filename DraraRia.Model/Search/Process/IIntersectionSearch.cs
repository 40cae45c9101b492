namespace DraraRia.Model.Search.Process
{
    /// <summary>
    /// Search over the intersection layers for queries containing "/".
    /// </summary>
    public interface IIntersectionSearch : IMapSearch
    {
    }
}
