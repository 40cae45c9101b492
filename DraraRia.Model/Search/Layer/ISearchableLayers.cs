/*
 * Singleton-marked registry of searchable layers, with one list per search kind;
 * AddressPointSearch and IntersectionSearch each query every layer in their own list concurrently.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Layer.MileMarker;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    [IocSingleton(ImplementingType = typeof(SearchableLayers))]
    public interface ISearchableLayers
    {
        List<IAddressPointSearchLayer> AddressPointSearchLayers { get; }
        List<IIntersectionSearchLayer> IntersectionSearchLayers { get; }
        List<IMilemarkerSearchLayer> MilemarkerSearchLayers { get; }
    }
}
