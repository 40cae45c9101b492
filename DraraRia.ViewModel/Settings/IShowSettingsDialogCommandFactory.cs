/*
 * Declares a factory that builds the command which opens the settings dialog over an owner view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Settings
{
    [IocFactory]
    public interface IShowSettingsDialogCommandFactory
    {
        IShowSettingsDialogCommand Create(IView ownerView);
    }
}
