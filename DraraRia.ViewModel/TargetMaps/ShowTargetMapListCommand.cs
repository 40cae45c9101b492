/*
 * Opens one target-maps window, reusing it while it stays open, with the maps loaded for the
 * current search. The command listens on the messenger: a started search reloads the map list from
 * the service, and a selected result only triggers a CanExecute re-check. Closing the window
 * reactivates the owner view and drops the cached view, so the next execution builds a new view
 * and view model from the list held at that time.
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Model;
using DraraRia.Model.Search.Result;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.View;
using System.Collections.Generic;

namespace DraraRia.ViewModel.TargetMaps
{
    public class ShowTargetMapListCommand : GenericCommandBase<SearchResult>, IShowTargetMapListCommand
    {
        private readonly IView ownerView;
        private readonly ISearchResults searchResults;
        private readonly ITargetMapsService targetMapsService;
        private readonly IViewFactory viewFactory;
        private readonly ITargetMapListViewModelFactory viewModelFactory;
        /// <summary>
        /// Replaced by the list the service returns on each new search, so it may be the same
        /// instance the service refills later.
        /// </summary>
        private IList<TargetMap> targetMaps;
        private ITargetMapsView targetMapsView;

        public ShowTargetMapListCommand(ITargetMapsService targetMapsService, IView ownerView, ITargetMapListViewModelFactory targetMapListViewModelFactory, IViewFactory viewFactory,
            IMessenger messenger, ISearchResults searchResults)
        {
            this.targetMapsService = targetMapsService;
            this.ownerView = ownerView;
            this.viewModelFactory = targetMapListViewModelFactory;
            this.viewFactory = viewFactory;
            this.searchResults = searchResults;
            this.targetMaps = new List<TargetMap>();

            this.RegisterForMessages(messenger);
        }

        public override bool CanExecute(object parameter)
        {
            // Enabled only with at least one raw search result and at least one target map. Both
            // counts are read live at each re-check.
            return this.searchResults.RawResults.Count > 0 && this.targetMaps.Count > 0;
        }

        protected override void ExecuteInternal(SearchResult searchResult)
        {
            // While a window is open it is only shown and activated again; its view model is not
            // rebuilt.
            if (this.targetMapsView == null)
            {
                this.targetMapsView = this.viewFactory.Create<ITargetMapsView>();

                this.targetMapsView.Closed += (s, e) =>
                {
                    this.ActivateOwnerWindow();

                    this.targetMapsView = null;
                };

                var viewModel = this.viewModelFactory.Create(this.targetMaps, this.targetMapsView);

                this.targetMapsView.DataContext = viewModel;
            }

            this.targetMapsView.Show();
            this.targetMapsView.Activate();
        }

        private void ActivateOwnerWindow()
        {
            this.ownerView.Activate();
        }

        private void HandleSearchInitiated(SearchInitiatedMessage obj)
        {
            // Empties the list held now before taking the service's list; if both are the same
            // instance, the service's contents are emptied too.
            this.targetMaps.Clear();

            this.targetMaps = this.targetMapsService.GetTargetMaps();

            this.RaiseCanExecuteChanged();
        }

        private void HandleSearchResultSelected(SearchResultSelectedMessage obj)
        {
            this.RaiseCanExecuteChanged();
        }

        private void RegisterForMessages(IMessenger messenger)
        {
            messenger.Register<SearchResultSelectedMessage>(this, this.HandleSearchResultSelected);
            messenger.Register<SearchInitiatedMessage>(this, this.HandleSearchInitiated);
        }
    }
}
