/*
 * Gives the base JSON view model the file name fixed at construction and a location taken from the
 * runtime settings folder. That folder is re-read from runtimeSettings on every access to
 * SettingsFileLocation.
 */
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Settings
{
    public class JsonSettingsViewModel<T> : JsonViewModel<T> where T : class, new()
    {
        private readonly IRuntimeSettings runtimeSettings;

        public JsonSettingsViewModel(string settingsFileName, T data, IJsonSettingsRepository jsonSettingsRepository, IRuntimeSettings runtimeSettings, IPath path)
            : base(data, jsonSettingsRepository, path)
        {
            this.runtimeSettings = runtimeSettings;

            this.SettingsFileName = settingsFileName;
        }

        protected override string SettingsFileLocation
        {
            get
            {
                return this.runtimeSettings.SettingsFolder;
            }
        }

        protected override string SettingsFileName { get; }
    }
}
