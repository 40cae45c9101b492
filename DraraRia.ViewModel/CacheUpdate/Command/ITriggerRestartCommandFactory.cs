/*
 * IocFactory-marked factory building a restart command from a view closer and a cache-update
 * dialog view model.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.CacheUpdate.Command
{
  [IocFactory]
  public interface ITriggerRestartCommandFactory
  {
    ITriggerRestartCommand Create(IViewCloser viewCloser, ICacheUpdateCompletedDialogViewModel viewModel);
  }
}
