/*
 * Runs ApplicationLauncher.LaunchApplicationAsync through its two paths: one where the GIS file is
 * already present locally, and one where a profile's file must be downloaded from local test
 * servers. A small IApplication implementation records shutdown. An IMainViewModelFactory
 * implementation records the view it was handed, so the tests can tell whether the main view was
 * ever reached. The launch call is not awaited; the assertions read its effects as soon as it
 * returns.
 */
using System.IO;
using System.Linq;
using DraraRia.Common;
using DraraRia.Repository.Cache;
using DraraRia.Repository.Local;
using DraraRia.Repository.Remote;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.DownloadProgress;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.GisData;
using DraraRia.ViewModel.License;
using DraraRia.ViewModel.LiveCad;
using DraraRia.ViewModel.RemoteData;
using DraraRia.ViewModel.Shell;
using DraraRia.ViewModel.SplashScreen;
using DraraRia.ViewModel.View;
using RepositoryTests;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class LauncherTests
    {
        [Fact]
        public void GeneratedProfileWithItsFilesPresentOpensTheMainViewWithoutDownloading()
        {
            using (var app = new TestApp())
            {
                // A single geodatabase file in GisData is what the launcher's file check finds
                // present.
                File.WriteAllText(Path.Combine(app.Folder("GisData"), "roads.geodatabase"), "gdb");
                var application = new Application();
                var mainViewModels = new MainViewModels();
                // The splash is made by the same view factory, so it is the first entry in
                // app.Views.
                var splash = (TestView)app.Resolve<IViewFactory>().Create<ISplashScreen>();

                // The empty argument array and null message box passed by CreateLauncher are
                // enough here, because this path shows no message.
                CreateLauncher(app, application, mainViewModels, splash).LaunchApplicationAsync();

                Assert.True(((TestView)mainViewModels.MainView).IsVisible);
                Assert.True(splash.IsClosed);
                Assert.False(application.ShutDown);
                // Exactly the splash and then the main view were created, so no download dialog
                // was opened.
                Assert.Equal(new[] { splash, mainViewModels.MainView }, app.Views.Cast<IView>());
            }
        }

        [Fact]
        public void MissingFileIsDownloadedThoughItsDialogClosesEarlyThenTheProgramEnds()
        {
            using (var env = new TestEnvironment())
            using (var app = new TestApp())
            {
                UpdateAndDownloadTests.UseServers(app, env);
                // A 600,000-character file on the server side; env.Write returns its path for
                // comparison later.
                var parcels = env.Write("ServerData/GisData/parcels.geodatabase", new string('p', 600000));
                // The local profile lists parcels.geodatabase, which is not present locally, so
                // the launcher must download it.
                File.WriteAllText(Path.Combine(app.Root, "Profiles", "A1.P1.json"), "{\"Name\":\"P1\",\"GisDataFiles\":[\"parcels.geodatabase\"]}");
                env.StartServer();
                env.StartAzurite("parcels.geodatabase");
                var application = new Application();
                var mainViewModels = new MainViewModels();
                var splash = (TestView)app.Resolve<IViewFactory>().Create<ISplashScreen>();

                // No OnShowDialog is set, so the download dialog's ShowDialog returns immediately.
                CreateLauncher(app, application, mainViewModels, splash).LaunchApplicationAsync();

                // The file in GisCache has the server copy's content.
                Assert.Equal(File.ReadAllText(parcels), File.ReadAllText(Path.Combine(app.Root, "GisCache", "parcels.geodatabase")));
                Assert.True(application.ShutDown);
                // After the download path the program shuts down, and the main view model factory
                // is never called.
                Assert.Null(mainViewModels.MainView);
                Assert.True(splash.IsClosed);
            }
        }

        /// <summary>
        /// Built by hand: the program's IMessageBox (WPF) cannot load here, and these paths show none.
        /// </summary>
        private static ApplicationLauncher CreateLauncher(TestApp app, IApplication application, IMainViewModelFactory mainViewModels,
            ISplashScreen splash) =>
            new ApplicationLauncher(app.Resolve<IGisDataCache>(), app.Resolve<IRemoteGisData>(),
                app.Resolve<ILicenseManager>(), mainViewModels, app.Resolve<IViewFactory>(), application, new string[0],
                app.Resolve<ILiveCadListenerChecker>(), app.Resolve<ILiveCadDataSender>(), splash, app.Resolve<IGisDataChecker>(),
                app.Resolve<IDownloadProgressViewModelFactory>(), app.Resolve<IRemoteGisRepository>(),
                app.Resolve<IRuntimeSettings>(), null, app.Resolve<ILocalProfileRepository>());

        /// <summary>
        /// Records that Shutdown was called, for the assertions.
        /// </summary>
        private sealed class Application : IApplication
        {
            public bool ShutDown { get; private set; }
            public void Shutdown() => ShutDown = true;
        }

        /// <summary>
        /// Stands in for GarteNor's MainViewModel factory (the main view model lives in the WPF program).
        /// </summary>
        private sealed class MainViewModels : IMainViewModelFactory
        {
            public IView MainView { get; private set; }

            /// <summary>
            /// Keeps the view it is given and returns no view model; only the view matters to these
            /// assertions.
            /// </summary>
            public IMainViewModel Create(IView mainView, IApplication application)
            {
                MainView = mainView;
                return null;
            }
        }
    }
}
