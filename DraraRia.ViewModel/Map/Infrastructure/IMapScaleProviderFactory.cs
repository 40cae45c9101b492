/*
 * IocFactory-marked factory building a scale provider from a messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  [IocFactory]
  public interface IMapScaleProviderFactory
  {
    IMapScaleProvider Create(IMessenger messenger);
  }
}
