/*
 * Declares a factory that builds the edit-profile view model for one profile, given the main,
 * edit-profile and select-profile views.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Edit
{
    [IocFactory]
    public interface IEditProfileViewModelFactory
    {
        IEditProfileViewModel Create(IView mainView, IView editProfileView, IView selectProfileView, AgencySettings profile);
    }
}
