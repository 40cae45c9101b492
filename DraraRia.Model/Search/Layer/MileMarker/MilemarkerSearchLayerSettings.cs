/*
 * Adds nothing to SearchLayerSettings; it gives milemarker layers a settings type parameter of
 * their own.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer.MileMarker
{
    public class MilemarkerSearchLayerSettings : SearchLayerSettings
    {
    }
}
