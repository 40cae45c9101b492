namespace DraraRia.Model.Search.Query.Base
{
    public interface IQueryParser<out T> where T : IQueryParts
    {
        T Parse(string queryString);
    }
}
