/*
 * Declares a factory that builds the select-profile view model from its own view and the main
 * view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Select
{
    [IocFactory]
    public interface ISelectProfileViewModelFactory
    {
        ISelectProfileViewModel Create(IView view, IView mainView);
    }
}
