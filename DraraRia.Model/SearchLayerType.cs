/*
 * Kinds of searchable layer; None is the default value, so an unset GisDataLayer.SearchLayerType
 * reads as None.
 */
namespace DraraRia.Model
{
    public enum SearchLayerType
    {
        None,
        AddressPoints,
        MileMarker,
        Intersection
    }
}
