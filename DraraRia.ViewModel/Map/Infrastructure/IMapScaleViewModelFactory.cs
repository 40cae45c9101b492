/*
 * IocFactory-marked factory building the map scale view model from a scale provider, a messenger
 * and the keyboard visibility flag.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Keyboard;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  [IocFactory]
  public interface IMapScaleViewModelFactory
  {
    IMapScaleViewModel Create(IMapScaleProvider mapScaleProvider, IMessenger messenger, IShowOnScreenKeyboard showOnScreenKeyboard);
  }
}
