/*
 * Factory-marked contract that creates SearchResult subclasses having a public parameterless
 * constructor.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.Model.Search.Process
{
    [IocFactory]
    public interface ISearchResultFactory
    {
        T Create<T>() where T : SearchResult, new();
    }
}
