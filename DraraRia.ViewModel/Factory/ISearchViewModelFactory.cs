/*
 * IocFactory-marked factory building a search view model for the main view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Factory
{
  [IocFactory]
  public interface ISearchViewModelFactory
  {
    ISearchViewModel Create(IMainView mainView);
  }
}
