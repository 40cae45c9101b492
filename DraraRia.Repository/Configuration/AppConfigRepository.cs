/*
 * Reads and writes appSettings entries in the running executable's configuration file. AddOrUpdate
 * saves to disk and refreshes the section so that a following GetValue returns the new value;
 * GetValue gives null for a missing key.
 */
using System.Configuration;
using DraraRia.Common;

namespace DraraRia.Repository.Configuration
{
    public class AppConfigRepository : IAppConfigRepository
    {
        public void AddOrUpdate(string key, string value)
        {
            var configFile = ConfigurationManager.OpenExeConfiguration(
                ConfigurationUserLevel.None);
            var setting = configFile.AppSettings.Settings;
            if (setting[key] == null)
                setting.Add(key, value);
            else
                setting[key].Value = value;
            configFile.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
        }

        public string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
