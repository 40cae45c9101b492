/*
 * IocFactory-marked factory with a parameterless Create for show/hide layers view models.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Factory
{
  [IocFactory]
  public interface IShowHideLayersViewModelFactory
  {
    IShowHideLayersViewModel Create();
  }
}
