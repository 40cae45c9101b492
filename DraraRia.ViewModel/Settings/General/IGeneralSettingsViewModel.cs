/*
 * Describes the general settings section, which can be saved and holds a bindable list of
 * available profiles and a selected profile.
 */
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DraraRia.ViewModel.Settings.General
{
    public interface IGeneralSettingsViewModel : IViewModel, INotifyPropertyChanged, ISettings
    {
        ProfileListItemViewModel SelectedProfile { get; set; }

        ObservableCollection<ProfileListItemViewModel> AvailableProfiles { get; }
    }
}
