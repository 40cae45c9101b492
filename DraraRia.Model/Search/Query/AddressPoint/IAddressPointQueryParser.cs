/*
 * Splits an address query string into the parts that AddressPointSearch hands to each layer.
 */
namespace DraraRia.Model.Search.Query.AddressPoint
{
    public interface IAddressPointQueryParser
    {
        AddressPointQueryParts Parse(string queryString);
    }
}
