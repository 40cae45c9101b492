/*
 * Factory contract with the IocFactory attribute, building an IShowHideLayersCommand from a
 * show/hide-layers view model and an ArcGIS Map.
 */
using Esri.ArcGISRuntime.Controls;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface IShowHideLayersCommandFactory
    {
        IShowHideLayersCommand Create(IShowHideLayersViewModel showHideLayersViewModel, Esri.ArcGISRuntime.Controls.Map map);
    }
}
