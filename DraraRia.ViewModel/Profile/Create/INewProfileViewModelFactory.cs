/*
 * Declares a factory that builds the new-profile view model from the new-profile, select-profile
 * and main views.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Create
{
    [IocFactory]
    public interface INewProfileViewModelFactory
    {
        INewProfileViewModel Create(IView newProfileView, IView selectProfileView, IView mainView);
    }
}
