/*
 * Declares a factory for the command that shows the new-profile dialog, given the select-profile
 * and main views.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Create
{
    [IocFactory]
    public interface IShowNewProfileDialogCommandFactory
    {
        IShowNewProfileDialogCommand Create(IView selectProfileView, IView mainView);
    }
}
