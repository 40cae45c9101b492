/*
 * Shows a fixed list of target maps one page at a time. SearchResults holds the current page and
 * is rebuilt whenever CurrentPageNumber is set. The paging commands are built with this view model
 * and change pages through IncrementPageNumber and DecrementPageNumber. ShowTargetMapCommand and
 * CloseCommand share one closer created for the view, so both close the same dialog.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Model;
using DraraRia.ViewModel.Command.PagedResults;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Search.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DraraRia.ViewModel.TargetMaps
{
    public class TargetMapListViewModel : ViewModelBase, ITargetMapListViewModel
    {
        private readonly IList<TargetMap> rawResults;
        /// <summary>
        /// Zero-based page index. CurrentPageNumber exposes it one-based.
        /// </summary>
        private int currentPage;

        private string resultCountText;
        private int selectedIndex;
        private TargetMap selectedItem;

        public TargetMapListViewModel(IList<TargetMap> rawResults, IView view, IPagedResultsCommandFactory pagedResultsCommandFactory, IViewCloserFactory viewCloserFactory, IShowTargetMapCommandFactory showTargetMapCommandFactory,
            ViewModel.View.ICloseViewCommandFactory closeViewCommandFactory)
        {
            this.rawResults = rawResults;

            IViewCloser closer = viewCloserFactory.Create(view);

            // Both collections must exist before SetSearchResults runs, because it clears and
            // fills SearchResults.
            this.SearchResults = new ObservableCollection<TargetMap>();

            this.TargetMaps = new ObservableCollection<TargetMap>();

            this.SetSearchResults();

            this.SetHeaderText();

            this.NextPageCommand = pagedResultsCommandFactory.Create<INextPageCommand>(this);

            this.NextResultCommand = pagedResultsCommandFactory.Create<INextResultCommand>(this);

            this.PreviousPageCommand = pagedResultsCommandFactory.Create<IPreviousPageCommand>(this);

            this.PreviousResultCommand = pagedResultsCommandFactory.Create<IPreviousResultCommand>(this);

            this.ShowTargetMapCommand = showTargetMapCommandFactory.Create(closer);

            this.CloseCommand = closeViewCommandFactory.Create(closer);
        }

        public ICommand CloseCommand { get; }

        public int CurrentPageNumber
        {
            get
            {
                return this.currentPage + 1;
            }
            // Accepts any value without clamping. Each set refills the page and raises change
            // notifications for the number and the "Page x of y" text.
            private set
            {
                this.currentPage = value - 1;

                this.SetSearchResults();

                this.RaisePropertyChanged(() => this.CurrentPageNumber);
                this.RaisePropertyChanged(() => this.PageNumberText);
            }
        }

        public void DecrementPageNumber()
        {
            this.CurrentPageNumber--;
        }

        public void IncrementPageNumber()
        {
            this.CurrentPageNumber++;
        }

        public ICommand NextPageCommand { get; }
        public ICommand NextResultCommand { get; }

        public string PageNumberText
        {
            get
            {
                // The page count comes from integer arithmetic, so it is always a whole number and
                // formats without decimals.
                double pageCount = this.CalculatePageCount();
                return string.Format("Page {0} of {1}", this.CurrentPageNumber, pageCount);
            }
        }

        public ICommand PreviousPageCommand { get; }
        public ICommand PreviousResultCommand { get; }

        public int ResultCount
        {
            get
            {
                return this.rawResults.Count;
            }
        }

        public string ResultCountText
        {
            get { return this.resultCountText; }
            private set
            {
                this.resultCountText = value;
                this.RaisePropertyChanged(() => this.ResultCountText);
            }
        }

        public ObservableCollection<TargetMap> SearchResults { get; }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                this.selectedIndex = value;
                this.RaisePropertyChanged(() => this.SelectedIndex);
            }
        }

        public TargetMap SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                this.selectedItem = value;
                this.RaisePropertyChanged(() => this.SelectedItem);
            }
        }

        public IShowTargetMapCommand ShowTargetMapCommand { get; }

        public ObservableCollection<TargetMap> TargetMaps { get; }

        /// <summary>
        /// Rounds up with integer division: 25 results at 10 per page give (24 / 10) + 1 = 3. With
        /// no results, -1 divided by a page size above one truncates to 0, so the count is still 1.
        /// </summary>
        private double CalculatePageCount()
        {
            return ((this.rawResults.Count - 1) / Constants.TargetMapsDialog.ItemsPerPage) + 1;
        }

        private IEnumerable<TargetMap> GetCurrentPageResults()
        {
            // With 10 per page, page index 1 skips 10 items and takes items 10 to 19. A short last
            // page returns fewer.
            return this.rawResults.Skip(this.currentPage * Constants.TargetMapsDialog.ItemsPerPage).Take(Constants.TargetMapsDialog.ItemsPerPage);
        }

        private void SetHeaderText()
        {
            this.ResultCountText = string.Format("{0} Results Found:", this.rawResults.Count);
        }

        /// <summary>
        /// Clears and refills the same ObservableCollection rather than replacing it, so bindings
        /// to SearchResults keep working.
        /// </summary>
        private void SetSearchResults()
        {
            IEnumerable<TargetMap> pageResults = this.GetCurrentPageResults();

            this.SearchResults.Clear();

            foreach (TargetMap result in pageResults)
            {
                this.SearchResults.Add(result);
            }
        }
    }
}
