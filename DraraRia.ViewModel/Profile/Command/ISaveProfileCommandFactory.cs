/*
 * Declares a factory that builds a save-profile command from the select-profile and edit-profile
 * views, the edit view model, and the settings being edited.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Edit;

namespace DraraRia.ViewModel.Profile.Command
{
    [IocFactory]
    public interface ISaveProfileCommandFactory
    {
        ISaveProfileCommand Create(IView selectProfileView, IView editProfileView, IEditProfileViewModel editProfileViewModel, AgencySettings agencySettings);
    }
}
