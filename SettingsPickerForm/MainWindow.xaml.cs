using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SettingsPickerForm
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Compared against the upper-cased config value, so "yes" and "Yes" both match.
        /// </summary>
        private string[] arrayOfTrueValues = new string[] { "TRUE", "T", "YES", "Y", "1" };
        private string exeConfigFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GarteNor.exe.config");
        private readonly string AgencyId_Key = "AgencyId";
        private readonly string ProfileId_Key = "ProfileId";
        private readonly string DisableAutomaticGISUpdates_Key = "DisableAutomaticGISUpdates";
        private readonly string DisableAutomaticProgramUpdates_Key = "DisableAutomaticProgramUpdates";

        GarteNorConfigSettings settings = new GarteNorConfigSettings();

        public MainWindow(StartupEventArgs e)
        {
            InitializeComponent();

            // Runs before arguments are applied so that fields not given on the command line keep
            // their stored values; e.g. one argument updates only the Agency ID.
            LoadCurrentSettings();

            if (e.Args.Length > 0)
            {
                try
                {
                    settings.AgencyId = e.Args[0].ToString();

                    if (e.Args.Length > 1)
                    {
                        settings.ProfileId = e.Args[1].ToString();
                    }

                    if (e.Args.Length > 2)
                    {
                        // Read as the load path reads the stored value: "True", "1", "Y" and the like
                        // mean true, anything else false.
                        settings.DisableAutomaticGISUpdates = arrayOfTrueValues.Contains(e.Args[2].ToUpper());
                    }

                    if (e.Args.Length > 3)
                    {
                        settings.DisableAutomaticProgramUpdates = arrayOfTrueValues.Contains(e.Args[3].ToUpper());
                    }

                    // Reached only if every argument parsed; any exception above leaves the save
                    // message enabled.
                    settings.SuppressSaveMessage = true;
                }
                catch
                {

                }

                // Save the settings that were passed in as the 
                // parameter to this executable
                SaveSettings();
            }
            else
            {
                // Show the settings UI
                PopulateForm();
            }
        }

        /// <summary>
        /// Leaves defaults in place for any key that is absent; a failure shows a message but the
        /// window still opens.
        /// </summary>
        private void LoadCurrentSettings()
        {
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                // The file beside this executable, whatever the working directory.
                fileMap.ExeConfigFilename = exeConfigFileName;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // Check to ensure application settings key exist before retrieving
                if ((from a in config.AppSettings.Settings.AllKeys where a == AgencyId_Key select a).Count() > 0)
                {
                    settings.AgencyId = config.AppSettings.Settings[AgencyId_Key].Value;
                }

                if ((from a in config.AppSettings.Settings.AllKeys where a == ProfileId_Key select a).Count() > 0)
                {
                    settings.ProfileId = config.AppSettings.Settings[ProfileId_Key].Value;
                }

                if ((from a in config.AppSettings.Settings.AllKeys where a == DisableAutomaticGISUpdates_Key select a).Count() > 0)
                {
                    // if value is True, TRUE, etc., interpret it as True
                    if ((from a in arrayOfTrueValues where a == config.AppSettings.Settings[DisableAutomaticGISUpdates_Key].Value.ToUpper() select a).Count() > 0)
                    {
                        settings.DisableAutomaticGISUpdates = true;
                    }

                }

                if ((from a in config.AppSettings.Settings.AllKeys where a == DisableAutomaticProgramUpdates_Key select a).Count() > 0)
                {
                    // if value is True, TRUE, etc., interpret it as True
                    if ((from a in arrayOfTrueValues where a == config.AppSettings.Settings[DisableAutomaticProgramUpdates_Key].Value.ToUpper() select a).Count() > 0)
                    {
                        settings.DisableAutomaticProgramUpdates = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error loading the settings...\n\n" + ex.Message, "Error Loading Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Exceptions are swallowed so a partly filled form still appears.
        /// </summary>
        private void PopulateForm()
        {
            // Called from the constructor when no arguments were passed in
            try
            {
                txtAgencyId.Text = settings.AgencyId;
                txtProfileId.Text = settings.ProfileId;
                chkDisableAutomaticGISUpdates.IsChecked = settings.DisableAutomaticGISUpdates;
                chkDisableAutomaticProgramUpdates.IsChecked = settings.DisableAutomaticProgramUpdates;

                txtAgencyId.Focus();

                // Set cursor to last character in the textbox.
                txtAgencyId.CaretIndex = txtAgencyId.Text.Length;
            }
            catch
            {
            }
        }

        private void GetFormSettings()
        {
            // Called from "SAVE" button click event handler
            // Note that ProfileID is not validated as some clients (mostly other States)
            // do not use profiles. By checking for AgencyId, this ensures that, at 
            // least, the .EXE.Config file gets set correctly when there is a new change.
            settings.AgencyId = txtAgencyId.Text.Trim();
            settings.ProfileId = txtProfileId.Text.Trim();
            // IsChecked is nullable; these checkboxes are not three-state, so the cast does not
            // meet null here.
            settings.DisableAutomaticGISUpdates = (bool)chkDisableAutomaticGISUpdates.IsChecked;
            settings.DisableAutomaticProgramUpdates = (bool)chkDisableAutomaticProgramUpdates.IsChecked;
        }

        private void SaveSettings()
        {
            // An empty Agency ID blocks the write entirely; with arguments, an empty first
            // argument produces the prompt and no exit, leaving the app open with the form
            // filled from the stored and given settings.
            if (settings.AgencyId != "")
            {
                try
                {
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = exeConfigFileName;
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                    // if Profile ID is blank, then change it to "Default". This is to 
                    // prevent the application from crashing as some versions are incapable
                    // of handling nulls
                    if (settings.ProfileId == "")
                    {
                        // Written back into settings, so the form keeps "Default" if the save then
                        // fails.
                        settings.ProfileId = "Default";
                    }

                    // Remove before Add because Add on an existing key appends a second
                    // comma-joined value instead of replacing it; Remove on a missing key does
                    // nothing.
                    config.AppSettings.Settings.Remove(AgencyId_Key);
                    config.AppSettings.Settings.Add(AgencyId_Key, settings.AgencyId);

                    config.AppSettings.Settings.Remove(ProfileId_Key);
                    config.AppSettings.Settings.Add(ProfileId_Key, settings.ProfileId);

                    config.AppSettings.Settings.Remove(DisableAutomaticGISUpdates_Key);
                    // bool.ToString writes "True" or "False", which the upper-cased comparison in
                    // LoadCurrentSettings reads back correctly.
                    config.AppSettings.Settings.Add(DisableAutomaticGISUpdates_Key, settings.DisableAutomaticGISUpdates.ToString());

                    config.AppSettings.Settings.Remove(DisableAutomaticProgramUpdates_Key);
                    config.AppSettings.Settings.Add(DisableAutomaticProgramUpdates_Key, settings.DisableAutomaticProgramUpdates.ToString());

                    // Minimal writes only changed settings; the second argument forces the save
                    // even if nothing is detected as modified.
                    config.Save(ConfigurationSaveMode.Minimal, true);

                    if (!settings.SuppressSaveMessage)
                    {
                        MessageBox.Show("Settings Saved\n\nIf GarteNor is currently running, you may need to restart GarteNor for setting changes to take effect...", "Settings Saved", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    // Exit happens only after a successful write; on failure the window stays open
                    // so the user can retry.
                    ExitApplication();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There was an error saving the settings\n\n" + ex.Message, "Error Saving Settings", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show("Please specify a value for the Agency ID...For a demo, use the word:  DEMO", "Value Cannot Be Blank", MessageBoxButton.OK);
                PopulateForm();
                txtAgencyId.Focus();
            }
        }

        private void ExitApplication()
        {
            Application.Current.Shutdown();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // First, get settings from the form
            GetFormSettings();

            // Next, save the form settings
            SaveSettings();
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ExitApplication();
        }

        /// <summary>
        /// Clicking the label toggles the box; a null state would stay null, which cannot occur
        /// with two-state checkboxes.
        /// </summary>
        private void Label_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // When user left-clicks on checkbox label, toggle the checkbox
            chkDisableAutomaticGISUpdates.IsChecked = !chkDisableAutomaticGISUpdates.IsChecked;
        }

        private void Label_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            // When user left-clicks on checkbox label, toggle the checkbox
            chkDisableAutomaticProgramUpdates.IsChecked = !chkDisableAutomaticProgramUpdates.IsChecked;
        }
    }

    public class GarteNorConfigSettings
    {
        /// <summary>
        /// When set to True, the mapping application will fail to download the latest GIS
        /// data upon application startup. Setting this to False is the default behavior
        /// and will ensure that the latest data is used each time the application starts.
        /// </summary>
        public bool DisableAutomaticGISUpdates { get; set; }

        /// <summary>
        /// When set to True, the mapping application will fail to download the latest program
        /// updates upon application startup. Setting this to False is the default behavior 
        /// and will ensure that the latest program updates are performed each time the 
        /// application starts.
        /// </summary>
        public bool DisableAutomaticProgramUpdates { get; set; }

        /// <summary>
        /// When set to True, will NOT show the message about settings being saved
        /// when settings are saved.
        /// </summary>
        public bool SuppressSaveMessage { get; set; }

        /// <summary>
        /// Starts empty so the check in SaveSettings sees "" rather than null when the key is
        /// absent.
        /// </summary>
        public string AgencyId { get; set; } = string.Empty;

        public string ProfileId { get; set; } = string.Empty;
    }

}
