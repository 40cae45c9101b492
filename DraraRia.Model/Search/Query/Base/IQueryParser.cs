/*
 * Declares parsing of query text into a parts object of type T.
 */
namespace DraraRia.Model.Search.Query.Base
{
    public interface IQueryParser<out T> where T : IQueryParts, new()
    {
        T Parse(string queryString);
    }
}
