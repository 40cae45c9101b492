/*
 * IocFactory-marked factory building a LiveCad listener from the search query string, the
 * initiate-search command and the main view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Search.Command.InitiateSearch;
using DraraRia.ViewModel.Search.Infrastructure;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.LiveCad
{
  [IocFactory]
  public interface ILiveCadListenerFactory
  {
    ILiveCadListener Create(ISearchQueryString searchQueryString, IInitiateSearchCommand initiateSearchCommand, IMainView mainView);
  }
}
