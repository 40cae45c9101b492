/*
 * IocFactory-marked factory building the keyboard view model from a search view model and a
 * messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Search;

namespace DraraRia.ViewModel.Factory
{
  [IocFactory]
  public interface IKeyboardViewModelFactory
  {
    IKeyboardViewModel Create(ISearchViewModel searchViewModel, IMessenger messenger);
  }
}
