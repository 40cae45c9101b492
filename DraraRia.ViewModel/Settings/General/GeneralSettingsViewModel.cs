/*
 * Loads the general settings, which the base class stores as GeneralSettings.json, and offers a
 * list of profiles to choose from. The constructor first fills AvailableProfiles from the profile
 * repository, using the profiles folder from the runtime settings. It then calls
 * SetSelectedProfile, which looks up profiles only through that filled list.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.Settings;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Profile;
using System.Collections.ObjectModel;
using System.Linq;

namespace DraraRia.ViewModel.Settings.General
{
    public class GeneralSettingsViewModel : JsonSettingsViewModel<GeneralSettings>, IGeneralSettingsViewModel
    {
        private readonly ILocalProfileRepository profileRepository;
        private readonly IRuntimeSettings runtimeSettings;

        public GeneralSettingsViewModel(
            GeneralSettings settings,
            ILocalProfileRepository profileRepository,
            IJsonSettingsRepository jsonSettingsRepository,
            IRuntimeSettings runtimeSettings,
            IPath path)
            : base("GeneralSettings.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
            this.profileRepository = profileRepository;
            this.runtimeSettings = runtimeSettings;
            // The list must exist before LoadAvailableProfiles, because that method adds to it.
            AvailableProfiles = new ObservableCollection<ProfileListItemViewModel>();

            // Loading has to come before SetSelectedProfile, because GetProfile searches only what
            // was loaded here.
            LoadAvailableProfiles();
            SetSelectedProfile(settings);
        }

        public ObservableCollection<ProfileListItemViewModel> AvailableProfiles { get; }

        private ProfileListItemViewModel selectedProfile;

        public ProfileListItemViewModel SelectedProfile
        {
            get
            {
                return selectedProfile;
            }
            set
            {
                selectedProfile = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                RaisePropertyChanged(() => SelectedProfile);
            }
        }

        private ProfileListItemViewModel GetProfile(string profileName)
        {
            // Matches the name with ordinal, case-sensitive string equality. If names repeat, the
            // first match wins. If nothing matches, it returns null.
            return AvailableProfiles.FirstOrDefault(p => p.Name == profileName);
        }

        private void LoadAvailableProfiles()
        {
            var profilesFolder = runtimeSettings.ProfilesFolder;
            var profiles = profileRepository.GetAvailableProfiles(profilesFolder);

            foreach (var profile in profiles)
            {
                AvailableProfiles.Add(new ProfileListItemViewModel(profile));
            }
        }

        private void SetSelectedProfile(GeneralSettings generalSettings)
        {
            var defaultProfile = GetProfile("Default");
        }
    }
}
