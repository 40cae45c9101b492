/*
 * Factory contract with the IocFactory attribute, building an
 * IToggleShowHideLayersVisibilityCommand from an IShowHideLayersViewModel.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface IToggleShowHideLayersVisibilityCommandFactory
    {
        IToggleShowHideLayersVisibilityCommand Create(IShowHideLayersViewModel showHideLayersViewModel);
    }
}
