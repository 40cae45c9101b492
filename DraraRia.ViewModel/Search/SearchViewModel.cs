/*
 * Drives the search results dialog and the common-name banner. Messenger notifications start the
 * flow: a completed search sorts the results, resets to page one, sets the count and error texts,
 * and opens the results window unless a single non-common-name hit came back. Selecting a result
 * either starts a follow-up search for a common-name entry that has only an address, or makes it
 * current and looks up a common name in CommonName text files under the target map folders.
 * tempCommonName and preventResetOfCommonNameDisplayText carry a chosen name across that follow-up
 * search. Query text is sanitized whenever it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Common;
using DraraRia.Model;
using DraraRia.Model.Search.Process;
using DraraRia.Model.Search.Result;
using DraraRia.Model.Settings;
using DraraRia.ViewModel.Command.PagedResults;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.Search.Command.CenterMapOnSearchResult;
using DraraRia.ViewModel.Search.Command.ClearSearchQuery;
using DraraRia.ViewModel.Search.Command.InitiateSearch;
using DraraRia.ViewModel.Search.Command.ShowCachedSearch;
using DraraRia.ViewModel.Search.Command.ShowSearchResults;
using DraraRia.ViewModel.Search.Infrastructure;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Search
{
    public class SearchViewModel : ViewModelBase, ISearchViewModel
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IMessenger messenger;
        private readonly IQueryStringSanitizer queryStringSanitizer;
        private readonly ISearchResults searchResults;
        private readonly ICommand showSearchResultsCommand;
        private int caretIndex;
        private int currentPage;
        private SearchResult currentSearchResult;
        private string currentVisibleAerialLayerName = "NONE";
        private string commonNameDisplayText = "";
        private string errorMessage;
        /// <summary>
        /// Starts as the shared RawResults list and is replaced by a sorted copy on each completed
        /// search; paging, counts and the show-window test all read this field.
        /// </summary>
        private IList<SearchResult> rawResults;
        private string resultCountText;
        private string searchQueryString;
        private int selectedIndex;
        private SearchResult selectedItem;
        private bool showNoResults;
        private bool commonNameDisplayTextVisible;
        /// <summary>
        /// Starts true so the first selection does not clear the banner; it is set again before a
        /// follow-up search so the selection that follows keeps tempCommonName.
        /// </summary>
        private bool preventResetOfCommonNameDisplayText = true;
        private string tempCommonName = "";

        public SearchViewModel(
            IMainView mainView,
            IInitiateSearchCommandFactory initiateSearchCommandFactory,
            IQueryStringSanitizer queryStringSanitizer,
            IMessenger messenger,
            IShowCachedSearchCommand showCachedSearchCommand,
            IClearSearchQueryCommandFactory clearSearchQueryCommandFactory,
            ICenterMapOnSearchResultCommandFactory centerMapOnSearchResultCommandFactory,
            IApplicationSettings applicationSettings,
            IPagedResultsCommandFactory pagedResultsCommandFactory,
            ISearchResults searchResults,
            IShowSearchResultsCommandFactory showSearchResultsCommandFactory)
        {
            // The show-results command is built for this view model and the main view and is kept
            // private; it is only run through ShowSearchResults.
            showSearchResultsCommand = showSearchResultsCommandFactory.Create(this, mainView);
            this.queryStringSanitizer = queryStringSanitizer;
            this.messenger = messenger;
            this.applicationSettings = applicationSettings;
            this.searchResults = searchResults;

            rawResults = searchResults.RawResults;
            InitiateSearchCommand = initiateSearchCommandFactory.Create(this, this);
            ShowCachedSearchCommand = showCachedSearchCommand;
            ClearSearchQueryCommand = clearSearchQueryCommandFactory.Create(this);
            SearchResults = new ObservableCollection<SearchResult>();
            ShowResultOnMapCommand = centerMapOnSearchResultCommandFactory.Create(this);
            NextResultCommand = pagedResultsCommandFactory.Create<INextResultCommand>(this);
            NextPageCommand = pagedResultsCommandFactory.Create<INextPageCommand>(this);
            PreviousResultCommand = pagedResultsCommandFactory.Create<IPreviousResultCommand>(this);
            PreviousPageCommand = pagedResultsCommandFactory.Create<IPreviousPageCommand>(this);
            CloseCommand = new RelayCommand(Cancel);

            // Handlers are registered before SetErrorMessage, so messages sent from then on reach
            // this instance.
            RegisterForMessages();

            // Gives ErrorMessage a non-null value, at least an empty string, which
            // ShowErrorMessage needs because it reads ErrorMessage.Length.
            SetErrorMessage();
        }

        public string CommonNameDisplayText
        {
            get => commonNameDisplayText;
            set
            {
                commonNameDisplayText = value;
                // Visibility follows the text, so clearing the text also hides the banner.
                CommonNameDisplayTextVisible = !String.IsNullOrEmpty(commonNameDisplayText);
                RaisePropertyChanged(() => CommonNameDisplayText);
            }
        }

        public bool CommonNameDisplayTextVisible
        {
            get => commonNameDisplayTextVisible;
            set
            {
                commonNameDisplayTextVisible = value;
                RaisePropertyChanged(() => CommonNameDisplayTextVisible);
            }
        }

        //Find a common name assigned to that address-city combo
        private string GetCommonNameForThisAddressCity(string address, string city)
        {
            // Every call scans and rereads all matching files, so the result reflects the current
            // files on disk.
            var dirsToLookAt = GetTargetMapSearchPaths();
            var allFiles = new List<string>();

            //Gets all CommonName.txt files from all directories
            foreach (var dir in dirsToLookAt)
            {
                // Spaces are removed before the suffix test, so "Common Names.txt" also matches;
                // the test is case-sensitive.
                var list = Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories)
                    .Where(s => s.Replace(" ", "").EndsWith("CommonName.txt") || s.Replace(" ", "").EndsWith("CommonNames.txt"))
                    .ToList();
                allFiles.AddRange(list);
            }

            List<string> allLines = new List<string>();
            //Go through each line of each file
            foreach (var file in allFiles)
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        //If its range-form, split it up into multiple lines, one for each address in the range
                        if (line.ToUpper().Contains(" TO "))
                        {
                            allLines.AddRange(ParseAddressRange(line));
                        }
                        else
                        {
                            allLines.Add(line);
                        }
                    }
                }
            }


            var commonName = "";
            foreach (var line in allLines)
            {
                // Double quotes are stripped so quoted fields compare equal to the plain address
                // and city.
                var templine = line.Replace("\"", "");
                commonName = FindCommonName(templine, address, city);

                if (commonName != "")
                {
                    return commonName;
                }
            }

            //Address Ranges with odd and even designations include the # 1101 when clicking on a building
            address = address.Split(new[] { "#" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

            // Example: "1101 MAIN ST #4" becomes "1101 MAIN ST #ALL", which matches an entry
            // written for the whole building.
            address += " #ALL";

            //Try a second time
            foreach (var line in allLines)
            {
                var templine = line.Replace("\"", "");
                commonName = FindCommonName(templine, address, city);

                if (commonName != "")
                {
                    return commonName;
                }
            }

            // Returns "" when neither pass finds a match.
            return commonName;
        }

        /// <summary>
        /// Expands "NAME;FROM TO TO-NUMBER STREET, CITY" into one line per number, keeping NAME and
        /// the rest unchanged: "PARK;100 TO 102 MAIN ST,TOWN" gives "PARK;100 MAIN ST,TOWN",
        /// "PARK;101 ..." and "PARK;102 ...". The second token is assumed to be the range word and
        /// is not checked. A line that throws, for example one with no semicolon, yields an empty
        /// list because every exception is swallowed.
        /// </summary>
        private List<string> ParseAddressRange(string line)
        {
            var lines = new List<string>();

            try
            {
                var evenoddstring = "";
                if (line.Contains("(") && line.Contains(")"))
                {
                    var start = line.IndexOf("(", StringComparison.Ordinal);
                    var finish = line.IndexOf(")", start, StringComparison.Ordinal);

                    // Only the first letter inside the parentheses counts: "(EVEN)" gives "E" and
                    // "(odd)" gives "O". The parenthesized part is then cut out so it cannot
                    // disturb the token split.
                    evenoddstring = line.Substring(start + 1, finish - 1 - start)[0].ToString().ToUpper();
                    line = line.Substring(0, start) + line.Substring(finish + 1);
                }

                var chunks = line.Split(';');

                var linessplit = chunks[1].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();

                int value1, value2;
                // Both bounds must be integers; otherwise no lines are produced. When FROM exceeds
                // TO, the loop adds nothing.
                if (int.TryParse(linessplit[0], out value1) && int.TryParse(linessplit[2], out value2))
                {
                    linessplit.RemoveRange(0, 3);
                    var street = String.Join(" ", linessplit.ToArray());
                    for (int j = value1; j <= value2; j++)
                    {
                        // With "E", only even numbers are kept: 100 to 104 gives 100, 102 and 104.
                        if (j % 2 == 1 && evenoddstring == "E")
                        {
                            continue;
                        }
                        if (j % 2 == 0 && evenoddstring == "O")
                        {
                            continue;
                        }
                        lines.Add($"{chunks[0]};{j} {street}");
                    }
                }
            }
            catch
            {
                // ignored
            }

            return lines;
        }

        /// <summary>
        /// The line is split on semicolon or tab into name and location, and the location on comma
        /// or tilde into address and city. Both are trimmed and upper-cased, then compared to the
        /// arguments as given, so callers must pass upper-case values. Example: "Town Hall,
        /// Annex;12 MAIN ST,TOWN" with "12 MAIN ST" and "TOWN" returns "TOWN HALL".
        /// </summary>
        private string FindCommonName(string line, string address, string city)
        {
            if (string.IsNullOrWhiteSpace(line))
            {
                return "";
            }

            try
            {
                var chunks = line.Split(new[] {";", "\t"}, StringSplitOptions.None);
                var addressChunks = chunks[1].Split(new[] {",","~"}, StringSplitOptions.None);
                if (addressChunks[0].Trim().ToUpper() == address && addressChunks[1].Trim().ToUpper() == city)
                {
                    // Only the first comma-separated part of the name field is returned.
                    return chunks[0].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0].Trim().ToUpper();
                }
            }
            catch (Exception ex)
            {
                // A line missing a field throws an index error here and counts as no match.
                Console.WriteLine(ex);
                return "";
            }

            return "";
        }

        private IEnumerable<string> GetTargetMapSearchPaths()
        {
            var dirs = new List<string>();

            foreach (var tmSettingsTargetMapPath in applicationSettings.TargetMapSettings.TargetMapPaths)
            {
                if (Directory.Exists(tmSettingsTargetMapPath))
                {
                    dirs.Add(tmSettingsTargetMapPath);
                }
            }

            // Only folders that exist are kept. Duplicates are removed by exact string comparison,
            // so paths that differ only in case or a trailing slash both remain.
            return dirs.Distinct();
        }

        public int CaretIndex
        {
            get => caretIndex;
            set
            {
                caretIndex = value;
                RaisePropertyChanged(() => CaretIndex);
            }
        }

        public string CurrentVisibleAerialLayerName
        {
            get => currentVisibleAerialLayerName;
            set
            {
                currentVisibleAerialLayerName = value;
                RaisePropertyChanged(() => CurrentVisibleAerialLayerName);
            }
        }

        public ICommand ClearSearchQueryCommand { get; }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Exposed one-based over the zero-based currentPage. Assigning it stores the value as
        /// given and refills SearchResults for that page.
        /// </summary>
        public int CurrentPageNumber
        {
            get => currentPage + 1;
            private set
            {
                currentPage = value - 1;
                SetSearchResults();
                RaisePropertyChanged(() => CurrentPageNumber);
                RaisePropertyChanged(() => PageNumberText);
            }
        }

        public SearchResult CurrentSearchResult
        {
            get => currentSearchResult;
            set
            {
                currentSearchResult = value;

                RaisePropertyChanged(() => CurrentSearchResult);
                // SelectedAddress is derived from the current result, so it is notified along with
                // it.
                RaisePropertyChanged(() => SelectedAddress);

                // The event is raised on every assignment, including a repeat of the same value.
                RaiseCurrentSearchResultChanged();
            }
        }

        public void DecrementPageNumber()
        {
            CurrentPageNumber--;
        }

        public string ErrorMessage
        {
            get => errorMessage;
            private set
            {
                errorMessage = value;
                // ShowErrorMessage depends on this text, so both are notified together.
                RaisePropertyChanged(() => ShowErrorMessage);
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public void IncrementPageNumber()
        {
            CurrentPageNumber++;
        }

        public IInitiateSearchCommand InitiateSearchCommand { get; }

        public ICommand NextPageCommand { get; }

        public ICommand NextResultCommand { get; }

        public string PageNumberText
        {
            get
            {
                var pageCount = CalculatePageCount();

                return $"Page {CurrentPageNumber} of {pageCount}";
            }
        }

        public ICommand PreviousPageCommand { get; }

        public ICommand PreviousResultCommand { get; }

        /// <summary>
        /// Counts the sorted and paged list, not TotalSearchResultsCount.
        /// </summary>
        public int ResultCount => rawResults.Count;

        public string ResultCountText
        {
            get => resultCountText;
            private set
            {
                resultCountText = value;
                RaisePropertyChanged(() => ResultCountText);
            }
        }

        public string SearchQueryString
        {
            get => searchQueryString;

            set
            {
                value = SanitizeQueryString(value);
                searchQueryString = value;
                RaisePropertyChanged(() => SearchQueryString);
                InitiateSearchCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<SearchResult> SearchResults { get; }

        public string SelectedAddress => CurrentSearchResult?.ToString();

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                selectedIndex = value;
                RaisePropertyChanged(() => SelectedIndex);
            }
        }

        public SearchResult SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        public ICommand ShowCachedSearchCommand { get; }

        /// <summary>
        /// Throws if read while ErrorMessage is still null; the constructor's SetErrorMessage
        /// prevents that.
        /// </summary>
        public bool ShowErrorMessage => ErrorMessage.Length > 0;

        public bool ShowNoResults
        {
            get => showNoResults;
            set
            {
                showNoResults = value;
                RaisePropertyChanged(() => ShowNoResults);
            }
        }

        public ICommand ShowResultOnMapCommand { get; }

        public event EventHandler CurrentSearchResultChanged;

        /// <summary>
        /// Integer ceiling division. If ItemsPerPage were 10, 25 results would give 24/10+1 = 3
        /// pages, and 0 results would give -1/10+1 = 1, because the division truncates toward zero.
        /// </summary>
        private double CalculatePageCount()
        {
            return ((rawResults.Count - 1) / Constants.SearchResultsDialog.ItemsPerPage) + 1;
        }

        private void Cancel()
        {
            // Closing the results is followed by a request to show the on-screen keyboard again.
            CloseSearchResults();
            messenger.Send(new ShowOnScreenKeyboardMessage());
        }

        private void CloseSearchResults()
        {
            messenger.Send(new CloseSearchResultsMessage());
        }

        private IEnumerable<SearchResult> GetCurrentPageResults()
        {
            // A page past the end simply yields no items.
            return rawResults.Skip(currentPage * Constants.SearchResultsDialog.ItemsPerPage).Take(Constants.SearchResultsDialog.ItemsPerPage);
        }

        /// <summary>
        /// The results are sorted first so every later step sees the sorted list. Setting
        /// CurrentPageNumber to 1 refills the page again from index 0, replacing the earlier
        /// SetSearchResults pass that still used the old page.
        /// </summary>
        private void HandleSearchCompleted(SearchCompletedMessage obj)
        {
            SortRawResults();
            SetSearchResults();
            SetHeaderText();
            CurrentPageNumber = 1;
            SetErrorMessage();
            SetShowNoResults();

            if (ShouldShowSearchResultsWindow())
            {
                ShowSearchResults();
            }
        }

        private void HandleSearchResultSelected(SearchResultSelectedMessage message)
        {
            // The first selection after a follow-up search only clears the flag, keeping the
            // carried name; any other selection clears the name and banner.
            if (preventResetOfCommonNameDisplayText)
            {
                preventResetOfCommonNameDisplayText = false;
            }
            else
            {
                tempCommonName = "";
                CommonNameDisplayText = "";
            }

            var result = message.SearchResult;

            var commonNameResult = result as CommonNameSearchResult;

            // A common-name entry that has an address but no geometry cannot be shown directly, so
            // it triggers a new search for that address.
            if (IsAddressCommonNameResult(commonNameResult))
            {
                CloseSearchResults();

                // Example: "100 TO 104 MAIN ST (EVEN)" becomes "100 MAIN ST". The setter then
                // sanitizes the text again.
                SearchQueryString =
                    StripOutAddressRange(commonNameResult?.GetAddress()).Replace("#ALL", "").Trim();
                tempCommonName = commonNameResult.DisplayField1.ToUpper().Trim();
                preventResetOfCommonNameDisplayText = true;
                // The search receives the full, unstripped address, not the shortened text placed
                // in the query box.
                InitiateSearchCommand.Execute(commonNameResult?.GetAddress());
            }
            else
            {
                // Clearing the result first means subscribers see null, then the new result.
                CurrentSearchResult = null;

                CurrentSearchResult = result;

                CloseSearchResults();

                //CommonNames can be assigned to blank spots on the map that don't have an address point
                //    But if we click an address point, go find out if one was associated to that address
                if (result.SearchResultType == "AddressPoint")
                {
                    // A name carried over from a common-name selection takes priority over a file
                    // lookup.
                    if (tempCommonName == "")
                    {
                        // DisplayField1 and DisplayField2 are used as address and city; they match
                        // only if already upper-case, as FindCommonName requires.
                        tempCommonName = GetCommonNameForThisAddressCity(result.DisplayField1, result.DisplayField2);
                    }
                }

                CommonNameDisplayText = tempCommonName;
            }
        }

        /// <summary>
        /// Only called once IsAddressCommonNameResult has confirmed a non-empty address. The
        /// parenthesized part is removed, then the second and third tokens are dropped, leaving the
        /// first number and the street.
        /// </summary>
        private string StripOutAddressRange(string address)
        {
            if (address.ToUpper().Contains(" TO "))
            {
                if (address.Contains("(") && address.Contains(")"))
                {
                    var start = address.IndexOf("(", StringComparison.Ordinal);
                    var finish = address.IndexOf(")", start, StringComparison.Ordinal);
                    address = address.Substring(0, start) + address.Substring(finish + 1);
                }

                var splitChunks = address.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                splitChunks.RemoveRange(1, 2);
                address = String.Join(" ", splitChunks.ToArray());
            }

            return address;
        }

        private static bool IsAddressCommonNameResult(CommonNameSearchResult commonNameResult)
        {
            // The null-conditional call handles results that are not common-name results, which
            // arrive here as null.
            return !string.IsNullOrEmpty(commonNameResult?.GetAddress()) && commonNameResult.Geometry == null;
        }

        private void HandleShowCachedResults(ShowCachedResultsMessage obj)
        {
            // Reopens the window over the existing results without re-sorting or resetting the
            // page.
            ShowSearchResults();
        }

        private void RaiseCurrentSearchResultChanged()
        {
            CurrentSearchResultChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RegisterForMessages()
        {
            messenger.Register<SearchResultSelectedMessage>(this, HandleSearchResultSelected);
            messenger.Register<SearchCompletedMessage>(this, HandleSearchCompleted);
            messenger.Register<ShowCachedResultsMessage>(this, HandleShowCachedResults);
        }

        private string SanitizeQueryString(string value)
        {
            return queryStringSanitizer.Sanitize(value);
        }

        /// <summary>
        /// Example: with MaxSearchResults 100 and 250 total, the text is "Showing Top 100 of 250
        /// Results Found"; otherwise it is empty.
        /// </summary>
        private void SetErrorMessage()
        {
            var totalResultsCount = searchResults.TotalSearchResultsCount;
            var maxResultsCount = applicationSettings.SearchSettings.MaxSearchResults;
            var errorMessageText = string.Empty;

            if (totalResultsCount > maxResultsCount)
            {
                errorMessageText = $"Showing Top {maxResultsCount} of {totalResultsCount} Results Found";
            }

            ErrorMessage = errorMessageText;
        }

        private void SetHeaderText()
        {
            ResultCountText = $"{rawResults.Count} Results Found:";
        }

        private void SetSearchResults()
        {
            var results = GetCurrentPageResults();

            SearchResults.Clear();

            foreach (var result in results)
            {
                SearchResults.Add(result);
            }
        }

        private void SetShowNoResults()
        {
            ShowNoResults = rawResults.Count == 0;

            // An empty search also discards any carried common name and its keep flag.
            if (showNoResults)
            {
                CommonNameDisplayText = "";
                tempCommonName = "";
                preventResetOfCommonNameDisplayText = false;
            }
        }

        private bool ShouldShowSearchResultsWindow()
        {
            // The window is skipped only for exactly one result that is not a CommonName; zero
            // results still open it, so the no-results state can be seen.
            return rawResults.Count != 1 || rawResults[0].SearchResultType == "CommonName";
        }

        private void ShowSearchResults()
        {
            // The selection is reset to the first row each time the window opens.
            SelectedIndex = 0;
            showSearchResultsCommand.Execute(null);
        }

        private void SortRawResults()
        {
            // ToList builds a new list, so searchResults.RawResults keeps its original order.
            rawResults = searchResults.RawResults
                .OrderBy(p => p.SortField1)
                .ThenBy(p => p.SortField2)
                .ThenBy(p => p.SortField3)
                .ThenBy(p => p.SortField4)
                .ThenBy(p => p.SortField5)
                .ThenBy(p => p.SortField6)
                .ToList();
        }
    }
}
