/*
 * IocFactory-marked factory building the create-profile command from the new-profile view model
 * and the create, select and main views.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Create;

namespace DraraRia.ViewModel.Profile.Command
{
  [IocFactory]
  public interface ICreateProfileCommandFactory
  {
    ICreateProfileCommand Create(INewProfileViewModel profileViewModel, IView createProfileView, IView selectProfileView, IView mainView);
  }
}
