/*
 * Factory-marked contract that builds a search layer from settings; the constraints make the layer
 * type accept exactly that settings type.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer
{
    [IocFactory]
    public interface ISearchLayerFactory
    {
        TLayer Create<TLayer, TSettings>(TSettings settings) where TLayer : ISearchLayer<TSettings> where TSettings : SearchLayerSettings;
    }
}
