/*
 * Factory contract with the IocFactory attribute, building an IToggleAerialsCommand from an
 * IMainView, an ISearchViewModel and an ArcGIS Map.
 */
using Esri.ArcGISRuntime.Controls;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface IToggleAerialsCommandFactory
    {
        IToggleAerialsCommand Create(IMainView mainView, ISearchViewModel searchViewModel, Esri.ArcGISRuntime.Controls.Map map);
    }
}
