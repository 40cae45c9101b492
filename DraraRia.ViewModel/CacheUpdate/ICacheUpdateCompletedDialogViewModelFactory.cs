/*
 * IocFactory-marked factory building the cache-update completed dialog view model for a view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.CacheUpdate
{
  [IocFactory]
  public interface ICacheUpdateCompletedDialogViewModelFactory
  {
    ICacheUpdateCompletedDialogViewModel Create(IView view);
  }
}
