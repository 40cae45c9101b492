/*
 * Backs the profile selection dialog. It lists the profiles found in the runtime settings'
 * ProfilesFolder. It offers commands to create a new profile, edit the selected one, or close the
 * dialog. It passes itself to the edit-command factory as the ISelectedItem, so that command can
 * read SelectedItem and follow SelectedItemChanged. The list is filled at the end of the
 * constructor, after all commands exist.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Repository.Local;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Command;
using DraraRia.ViewModel.Profile.Create;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Profile.Select
{
    public class SelectProfileViewModel : ViewModelBase, ISelectProfileViewModel, ISelectedItem<ProfileListItemViewModel>
    {
        private readonly ILocalProfileRepository localProfiles;
        private readonly IRuntimeSettings runtimeSettings;
        private ProfileListItemViewModel selectedItem;

        /// <summary>
        /// Raised after PropertyChanged on every SelectedItem set, including a set to null or to
        /// the same item.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        public SelectProfileViewModel(IView view, IView mainView,
                                      IShowNewProfileDialogCommandFactory showNewProfileDialogCommandFactory,
                                      IViewCloserFactory viewCloserFactory,
                                      ILocalProfileRepository localProfiles,
                                      ICloseViewCommandFactory closeViewCommandFactory,
                                      IEditProfileCommandFactory editProfileCommandFactory, IRuntimeSettings runtimeSettings)
        {
            this.localProfiles = localProfiles;
            this.runtimeSettings = runtimeSettings;
            // The closer wraps only this dialog's view; CancelCommand uses it, while the new- and
            // edit-profile commands get both views.
            var viewCloser = viewCloserFactory.Create(view);
            Profiles = new ObservableCollection<ProfileListItemViewModel>();
            NewProfileCommand = showNewProfileDialogCommandFactory.Create(view, mainView);
            EditProfileCommand = editProfileCommandFactory.Create(mainView, view, this);
            CancelCommand = closeViewCommandFactory.Create(viewCloser);
            CreateProfilesList();
        }

        public ICommand CancelCommand { get; }

        public ICommand EditProfileCommand { get; }

        public ICommand NewProfileCommand { get; }

        public ObservableCollection<ProfileListItemViewModel> Profiles { get; }

        public ProfileListItemViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
                RaiseSelectedItemChanged();
            }
        }

        private void CreateProfilesList()
        {
            // Clearing first means a repeated call replaces the list instead of adding duplicates.
            Profiles.Clear();
            var directory = runtimeSettings.ProfilesFolder;
            var availableProfiles = localProfiles.GetAvailableProfiles(directory);
            foreach (var profile in availableProfiles)
            {
                // Each key/value pair becomes one list item, and an empty result leaves the list
                // empty.
                Profiles.Add(new ProfileListItemViewModel(profile));
            }
        }

        private void RaiseSelectedItemChanged()
        {
            // With no subscribers the null-conditional call does nothing.
            SelectedItemChanged?.Invoke(this, new EventArgs());
        }
    }
}
