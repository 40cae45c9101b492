/*
 * IocFactory-marked factory building the main view model from the main view and the application.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Shell;
using DraraRia.ViewModel.Application;

namespace DraraRia.ViewModel.Factory
{
  [IocFactory]
  public interface IMainViewModelFactory
  {
    IMainViewModel Create(IView mainView, IApplication application);
  }
}
