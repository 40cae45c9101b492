/*
 * Binds SearchLayer to intersection settings and exposes it as the IIntersectionSearchLayer type
 * that IntersectionSearch queries.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer.Intersection
{
    public class IntersectionSearchLayer : SearchLayer<IntersectionSearchLayerSettings>, IIntersectionSearchLayer
    {
        public IntersectionSearchLayer(IntersectionSearchLayerSettings settings) : base(settings)
        {
        }
    }
}
