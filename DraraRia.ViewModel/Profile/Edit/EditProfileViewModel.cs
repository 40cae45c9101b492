/*
 * Backs the edit-profile dialog. It ties save and cancel commands, plus the target-map-path and
 * GIS data sub-view-models, to one AgencySettings profile. It also passes that profile's settings
 * file name to the JSON base class. Save is built by a factory that receives both dialogs, this
 * view model and the profile. Cancel closes the edit dialog and returns to the profile selection
 * dialog.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight.CommandWpf;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Command;
using DraraRia.ViewModel.Profile.GisData;
using DraraRia.ViewModel.Profile.TargetMapPaths;

namespace DraraRia.ViewModel.Profile.Edit
{
    public class EditProfileViewModel : JsonProfileViewModel, IEditProfileViewModel
    {
        private readonly IView editProfileView;
        private readonly IView selectProfileView;

        public EditProfileViewModel(IView editProfileView, IView selectProfileView, AgencySettings profile,
                                    ISaveProfileCommandFactory saveProfileCommandFactory,
                                    IJsonSettingsRepository jsonSettingsRepository,
                                    ITargetMapPathsViewModelFactory targetMapPathsViewModelFactory,
                                    IGisDataProfileViewModelFactory gisDataProfileViewModelFactory,
                                    IRuntimeSettings runtimeSettings, IPath path)
            : base($"{profile.Name}.json", profile, jsonSettingsRepository,
                   runtimeSettings, path)
        {
            this.editProfileView = editProfileView;
            this.selectProfileView = selectProfileView;
            SaveCommand = saveProfileCommandFactory.Create(selectProfileView, editProfileView, this, profile);
            CancelCommand = new RelayCommand(Cancel);
            TargetMapPathsViewModel = targetMapPathsViewModelFactory.Create(profile);
            GisDataProfile = gisDataProfileViewModelFactory.Create(profile);
        }

        public ICommand CancelCommand { get; }

        public string DialogTitle => $"Edit Profile: {Data.Name}";

        public IGisDataProfileViewModel GisDataProfile { get; }

        public ICommand SaveCommand { get; }

        public ITargetMapPathsViewModel TargetMapPathsViewModel { get; }

        private void Cancel()
        {
            // The edit dialog is closed before the selection dialog is shown again, so the two are
            // never open together.
            editProfileView.Close();
            selectProfileView.ShowDialog();
        }
    }
}
