/*
 * Binds SearchLayer to milemarker settings and exposes it through IMilemarkerSearchLayer, the
 * element type of the milemarker layer list.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer.MileMarker
{
    public class MilemarkerSearchLayer : SearchLayer<MilemarkerSearchLayerSettings>, IMilemarkerSearchLayer
    {
        public MilemarkerSearchLayer(MilemarkerSearchLayerSettings settings) : base(settings)
        {
        }
    }
}
