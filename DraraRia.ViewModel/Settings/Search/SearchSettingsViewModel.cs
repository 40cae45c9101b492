/*
 * Exposes the search settings for binding; MaxSearchResults reads and writes the base class's Data
 * object directly.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Settings;
using DraraRia.Model.Settings;
using GalaSoft.MvvmLight;

namespace DraraRia.ViewModel.Settings.Search
{
    public class SearchSettingsViewModel : JsonSettingsViewModel<SearchSettings>, ISearchSettingsViewModel
    {
        public SearchSettingsViewModel(SearchSettings settings, IJsonSettingsRepository jsonSettingsRepository,
            IRuntimeSettings runtimeSettings, IPath path)
            : base("SearchSettings.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
        }


        public int MaxSearchResults
        {
            get { return Data.MaxSearchResults; }
            set
            {
                // The value is stored unchecked, so zero or negative numbers are kept as given.
                // PropertyChanged fires even when the value is unchanged.
                Data.MaxSearchResults = value;
                RaisePropertyChanged(() => MaxSearchResults);
            }
        }
    }
}
