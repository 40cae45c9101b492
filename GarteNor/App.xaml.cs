/*
 * Runs the startup sequence: it sets up the ArcGIS runtime, builds the Windsor container and then
 * decides whether the app may launch. The container field is shared by every other method, so
 * BootstrapContainer has to run before anything is resolved. A blank AgencyId stops startup, and a
 * blank ProfileId is filled in. When the server is reachable the profile must exist remotely, and
 * pre-launch updates run before the launcher. Offline, launch falls back to a matching local
 * profile file. Otherwise a message is shown and shutdown is requested.
 */
using Castle.Windsor;
using GarteNor.Bootstrap;
using DraraRia.Common;
using DraraRia.Repository.Remote;
using DraraRia.ViewModel.AgencyProfile;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.FrameworkWrappers;
using System;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;

namespace GarteNor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application, IApplication
    {
        /// <summary>
        /// Set by BootstrapContainer and read by each later step that resolves a service.
        /// </summary>
        private IWindsorContainer container;

        private static void InitializeArcGisRuntime()
        {
            Esri.ArcGISRuntime.ArcGISRuntimeEnvironment.ClientId = "YOUR_ARCGIS_CLIENT_ID";

            try
            {
                Esri.ArcGISRuntime.ArcGISRuntimeEnvironment.Initialize();
            }
            catch (Exception ex)
            {
                // A failed initialization only shows a message, and startup continues afterwards.
                System.Windows.MessageBox.Show(
                    $"Unable to initialize the ArcGIS Runtime with the Client ID provided: " +
                    $"{ex.Message}", "Unable to launch GarteNor");
            }
        }

        protected async override void OnStartup(System.Windows.StartupEventArgs e)
        {
            InitializeArcGisRuntime();
            BootstrapContainer();
            // base.OnStartup runs only after the whole launch sequence has been awaited.
            await LaunchApplicationAsync(e.Args);

            base.OnStartup(e);
        }

        private void BootstrapContainer()
        {
            container = Bootstrapper.BootstrapContainer();
        }

        /// <summary>
        /// A blank or whitespace AgencyId shows a notice, starts the settings picker, requests
        /// shutdown and returns false. Only an exact, case-sensitive "DEMO" shows the demo notice.
        /// </summary>
        private bool CreateAgencyIdSettingIfMissing()
        {
            var appConfigRepository = container.Resolve<IAppConfigRepository>();
            var agencySetting = appConfigRepository.GetValue("AgencyId");
            if (string.IsNullOrWhiteSpace(agencySetting))
            {
                container.Resolve<IMessageBox>().Show("The AgencyId setting is currently blank.  " +
                    "\n\nIf you have an AgencyId from support, you can enter it on the next screen.  " +
                    "\n\nIf not, please obtain an AgencyId setting from support@helpdesk.example, or use the word DEMO to run GarteNor in Demo mode", "AgencyId Missing");

                // launch form
                Process.Start("SettingsPickerForm.exe");
                Shutdown();
                return false;
            }

            if(agencySetting == "DEMO")
            {
                container.Resolve<IMessageBox>().Show("GarteNor is currently set to run in DEMO mode.\n\nTo exit DEMO mode, run the SettingsPickerForm.exe file in the GarteNor directory (usually C:\\GarteNor\\).", "DEMO Mode");
            }
            return true;
        }

        private void CreateProfileIdSettingIfMissing()
        {
            var appConfigRepository = container.Resolve<IAppConfigRepository>();
            var profileSetting = appConfigRepository.GetValue("ProfileId");
            // A blank or whitespace ProfileId is stored as "Default", so the profile name becomes,
            // for example, "DEMO.Default".
            if (string.IsNullOrWhiteSpace(profileSetting))
            {
                appConfigRepository.AddOrUpdate("ProfileId", "Default");
            }
        }

        private void DumpContainer()
        {
            // Handlers assignable to object cover every registered component, and each one writes
            // a console line with its services and implementation.
            foreach (var handler in container.Kernel.GetAssignableHandlers(typeof(object)))
            {
                Console.WriteLine("{0} implemented by: {1}", string.Join(",", handler.ComponentModel.Services), handler.ComponentModel.Implementation);
            }
        }

        private void LaunchApplication(string[] args)
        {
            var appLauncherFactory = container.Resolve<IApplicationLauncherFactory>();
            var appLauncher = appLauncherFactory.Create(this, args);
            // The returned task is not awaited here, so this method returns once the launcher has
            // been started.
            appLauncher.LaunchApplicationAsync();
        }

        private async Task LaunchApplicationAsync(string[] args)
        {
            // A false result means shutdown was already requested, so nothing else runs.
            if (!CreateAgencyIdSettingIfMissing()) return;
            CreateProfileIdSettingIfMissing();

            IRemoteAgencySettingsRepository remoteAgencySettingsRepository = container.Resolve<IRemoteAgencySettingsRepository>();
            var runtimeSettings = container.Resolve<IRuntimeSettings>();

            // The result chooses between the remote path and the local-file fallback below.
            var serverConnection = await remoteAgencySettingsRepository.TestConnectionToServer();

            if (serverConnection)
            {
                var remoteProfileExists = await RemoteAgencySettingsExist();
                if(remoteProfileExists) { 
                    // Runs only on the remote path: folders are created, then the settings update
                    // is awaited before the launcher starts.
                    await PerformPreLaunchUpdates();
                    LaunchApplication(args);
                }
                else
                {
                    MessageBox.Show($"The remote profile:  {runtimeSettings.AgencyId}.{runtimeSettings.ProfileId}   does not exist or is not active." +
                        "\n\nIf you feel this is an error, please contact support at   support@helpdesk.example" +
                        "\n\nYou can also specify a new AgencyId or ProfileId in the window that appears after you click Ok...", "Unable to launch GarteNor");
                    // Any failure to start the picker is swallowed, so Shutdown still runs.
                    try
                    {
                        Process.Start("SettingsPickerForm.exe");
                    }
                    catch { }
                    Shutdown();
                    return;
                }
            }
            else if(File.Exists(runtimeSettings.ProfilesFolder + "\\" + runtimeSettings.AgencyId + "." + runtimeSettings.ProfileId + ".json"))
            {
                // Offline launch needs a file named ProfilesFolder\AgencyId.ProfileId.json. For
                // example, agency DEMO with profile Default needs DEMO.Default.json. No pre-launch
                // updates run on this path.
                LaunchApplication(args);
            }
            else 
            {
                // Reached when the server is unreachable and no matching local profile file
                // exists.
                MessageBox.Show(
                    $"Internet Connection or Server Connection is unavailable, and no matching local profile found. \n\nPlease check your internet connection and try again...",
                    "Internet/Server Connection Not Available", MessageBoxButton.OK);
                Shutdown();
                return;
            }
        }

        private async Task PerformPreLaunchUpdates()
        {
            // Folders are created first, then the settings update is awaited.
            container.Resolve<IApplicationFolderCreator>().CreateApplicationFolders();
            await container.Resolve<IPreLaunchUpdater>().UpdateSettingsAsync();
        }

        private async Task<bool> RemoteAgencySettingsExist()
        {
            return await container.Resolve<IAgencyProfileChecker>().AgencyProfileExistsOnRemoteAsync();
        }

        void IApplication.Shutdown()
        {
            // Lets code that only holds IApplication, such as the exit command, end the WPF
            // application.
            Shutdown();
        }

    }
}
