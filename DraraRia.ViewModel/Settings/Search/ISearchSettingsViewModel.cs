/*
 * Describes the search settings section, which can be saved and holds the maximum number of search
 * results as an integer.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;

namespace DraraRia.ViewModel.Settings.Search
{
    public interface ISearchSettingsViewModel : IViewModel, INotifyPropertyChanged, ISettings
    {
        int MaxSearchResults { get; set; }
    }
}
