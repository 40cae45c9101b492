/*
 * IocFactory-marked factory building the edit-profile command from the main view, a view and the
 * select-profile view model.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Select;

namespace DraraRia.ViewModel.Profile.Command
{
  [IocFactory]
  public interface IEditProfileCommandFactory
  {
    IEditProfileCommand Create(IView mainView, IView view, ISelectProfileViewModel selectProfileViewModel);
  }
}
