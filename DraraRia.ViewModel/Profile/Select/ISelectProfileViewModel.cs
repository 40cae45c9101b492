/*
 * Describes the profile chooser: a bindable list of profile items, a selected item with its own
 * change event, and commands to cancel, edit the chosen profile, or create a new one.
 */
using DraraRia.ViewModel.Core;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Profile.Select
{
    public interface ISelectProfileViewModel : IViewModel, INotifyPropertyChanged, ISelectedItem<ProfileListItemViewModel>
    {
        ICommand CancelCommand { get; }

        ICommand EditProfileCommand { get; }

        ICommand NewProfileCommand { get; }

        ObservableCollection<ProfileListItemViewModel> Profiles { get; }

        event EventHandler SelectedItemChanged;
    }
}
