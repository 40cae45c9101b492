namespace DraraRia.Model.Search.Process
{
    /// <summary>
    /// Search over the common place names for queries starting with "@".
    /// </summary>
    public interface ICommonNameSearch : IMapSearch
    {
    }
}
