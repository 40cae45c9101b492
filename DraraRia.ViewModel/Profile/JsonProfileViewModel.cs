/*
 * Points the generic JSON view-model base at a profile file. The caller supplies the file name,
 * and the location is the runtime settings' ProfilesFolder; both are captured once, at
 * construction.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile
{
    public class JsonProfileViewModel : JsonViewModel<AgencySettings>
    {
        public JsonProfileViewModel(string settingsFileName, AgencySettings profile, IJsonSettingsRepository jsonSettingsRepository,
                                    IRuntimeSettings runtimeSettings, IPath path)
            : base(profile, jsonSettingsRepository, path)
        {
            SettingsFileName = settingsFileName;
            // ProfilesFolder is read only here, so a later change to runtime settings does not
            // move this view model's file.
            SettingsFileLocation = runtimeSettings.ProfilesFolder;
        }

        protected override string SettingsFileLocation { get; }

        protected override string SettingsFileName { get; }
    }
}
