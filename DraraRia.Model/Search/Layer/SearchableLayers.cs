/*
 * Groups the address-point, intersection and mile-marker search layers into three typed lists.
 */
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Layer.MileMarker;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    public class SearchableLayers : ISearchableLayers
    {
        /// <summary>
        /// The lists are created here and their properties have no setter. Callers therefore add
        /// layers to these lists rather than replacing them, and an instance never exposes null
        /// lists.
        /// </summary>
        public SearchableLayers()
        {
            AddressPointSearchLayers = new List<IAddressPointSearchLayer>();

            IntersectionSearchLayers = new List<IIntersectionSearchLayer>();
            MilemarkerSearchLayers = new List<IMilemarkerSearchLayer>();
        }

        public List<IAddressPointSearchLayer> AddressPointSearchLayers { get; }

        public List<IIntersectionSearchLayer> IntersectionSearchLayers { get; }
        public List<IMilemarkerSearchLayer> MilemarkerSearchLayers { get; }
    }
}
