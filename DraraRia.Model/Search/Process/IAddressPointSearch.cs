namespace DraraRia.Model.Search.Process
{
    /// <summary>
    /// Search over the address point layers for plain address queries.
    /// </summary>
    public interface IAddressPointSearch : IMapSearch
    {
    }
}
