/*
 * Declares a factory that builds the settings dialog view model for its view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Settings
{
    [IocFactory]
    public interface ISettingsViewModelFactory
    {
        ISettingsViewModel Create(IView settingsView);
    }
}
