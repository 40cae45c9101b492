/*
 * Starts the application. A launch with arguments while a LiveCad listener is already running
 * forwards the first argument and shuts down. Otherwise it checks the license, optionally starts
 * automatic updates, shows the splash screen, copies cached GIS files and compares the profile's
 * geodatabase names with the GIS data folder. Missing files go through DownloadAnyMissingFiles,
 * which may warn or shut down. On success it starts a background cache update, opens the main view
 * and forwards the first argument if any. The splash is closed on the early return and, through
 * finally, after the later steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DraraRia.Repository.Cache;
using DraraRia.ViewModel.DownloadProgress;
using DraraRia.ViewModel.GisData;
using DraraRia.ViewModel.License;
using DraraRia.ViewModel.LiveCad;
using DraraRia.ViewModel.RemoteData;
using DraraRia.ViewModel.SplashScreen;
using DraraRia.ViewModel.View;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel.Shell;
using DraraRia.Repository.Remote;
using DraraRia.Common;
using DraraRia.Repository.Local;

namespace DraraRia.ViewModel.Application
{
  public class ApplicationLauncher : IApplicationLauncher
  {
    private readonly IApplication application;
    /// <summary>
    /// Command-line arguments; only args[0] is ever read, as the LiveCad data to send.
    /// </summary>
    private readonly string[] args;
    private readonly IDownloadProgressViewModelFactory downloadProgressViewModelFactory;
    private readonly IGisDataCache gisDataCache;
    private readonly IGisDataChecker gisDataChecker;
    private readonly ILicenseManager licenseManager;
    private readonly ILiveCadListenerChecker listenerChecker;
    private readonly ILiveCadDataSender liveCadDataSender;
    private readonly IMainViewModelFactory mainViewModelFactory;
    private readonly IMessageBox messageBox;
    private readonly IRemoteGisData remoteGisData;
    private readonly IRemoteGisRepository remoteGisRepository;
    private readonly IRuntimeSettings runtimeSettings;
    private readonly ISplashScreen splashScreen;
    private readonly IViewFactory viewFactory;
    private readonly ILocalProfileRepository localProfileRepository;

    /// <summary>
    /// Only files matching this pattern in the GIS data folder count as present.
    /// </summary>
    private const string searchPattern = "*.geodatabase";

    public ApplicationLauncher(IGisDataCache gisDataCache, IRemoteGisData remoteGisData, ILicenseManager licenseManager,
      IMainViewModelFactory mainViewModelFactory, IViewFactory viewFactory, IApplication application,
      string[] args, ILiveCadListenerChecker listenerChecker, ILiveCadDataSender liveCadDataSender,
      ISplashScreen splashScreen, IGisDataChecker gisDataChecker, IDownloadProgressViewModelFactory downloadProgressViewModelFactory,
      IRemoteGisRepository remoteGisRepository, IRuntimeSettings runtimeSettings, IMessageBox messageBox, ILocalProfileRepository localProfileRepository)
    {
      this.gisDataCache = gisDataCache;
      this.remoteGisData = remoteGisData;
      this.licenseManager = licenseManager;
      this.mainViewModelFactory = mainViewModelFactory;
      this.viewFactory = viewFactory;
      this.application = application;
      this.args = args;
      this.listenerChecker = listenerChecker;
      this.liveCadDataSender = liveCadDataSender;
      this.splashScreen = splashScreen;
      this.gisDataChecker = gisDataChecker;
      this.downloadProgressViewModelFactory = downloadProgressViewModelFactory;
      this.remoteGisRepository = remoteGisRepository;
      this.runtimeSettings = runtimeSettings;
      this.messageBox = messageBox;
      this.localProfileRepository = localProfileRepository;
    }

    public void LaunchApplicationAsync()
    {
      // A second launch with arguments, while a listener already runs, hands args[0] over and
      // shuts down before the license, update or splash steps run.
      if (LaunchedWithArguments() && IsAlreadyListening())
      {
        SendDataAndExit();
        return;
      }

      if (!IsLicenseValid())
        NotifyInvalidLicenseAndExit();

      
      // Automatic updates run only when runtime settings leave them enabled, and the skip button
      // is hidden.
      if (!runtimeSettings.DisableAutomaticProgramUpdates)
      {
        AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = false;
        AutoUpdaterDotNET.AutoUpdater.Start("https://gisupdates.example/autoupdate/autoupdater.xml");
      }

      splashScreen.Show();
      // Runs before the missing-file check, which scans the GIS data folder.
      CopyCachedGisFiles();
      // False means the launcher already shut down; the splash is closed here because the
      // try/finally below is not reached.
      if (!DownloadAnyMissingFiles())
      {
        splashScreen.Close();
        return;
      }

      try
      {
        // Started before the main view opens; see UpdateCacheFromRemote for how it runs.
        UpdateCacheFromRemote();
        LaunchApplicationInternal();
        // After the main view is shown, args[0] is also passed to the LiveCad sender.
        if (LaunchedWithArguments())
          SendLiveCadDataToExistingListener();
      }
      finally
      {
        // Closes the splash even when creating or showing the main view throws.
        splashScreen.Close();
      }
    }

    /// <summary>
    /// Only runs when the profile names a file that is not in the GIS data folder. It either warns
    /// and continues, shuts down, or shows a download dialog and then shuts down; it returns false
    /// when it shut down.
    /// </summary>
    private bool DownloadAnyMissingFiles()
    {
      if (!AnyGisDataIsMssing())
        return true;

      // The dialog is created before the remote file list is requested.
      var downloadDialog = viewFactory.Create<IDownloadProgressDialog>();

      // Runs the async call on the thread pool and blocks on Result; a failure surfaces as an
      // AggregateException that is not caught here.
      var fileList = Task.Run(() => remoteGisRepository.GetUpdatedFileListAsync()).Result;
      // An empty remote list with at least one profile file already present warns and continues;
      // with none present the user is told and the app shuts down.
      if (fileList.Count == 0)
      {
        if (SomeGisFilesAlreadyExist())
        {
          NotifyUserWhichFilesAreMissing();
          return true;
        }
        NotifyNoFilesToDownload();
        Shutdown();
        return false;
      }

      // The view model receives the remote file list and is set as the dialog's DataContext before
      // ShowDialog blocks.
      var viewModel = downloadProgressViewModelFactory.Create(fileList);
      downloadDialog.DataContext = viewModel;

      // Start it first...
      var waitForIt = Task.Run(() => viewModel.StartDownloadAsync());
      
      // Show the dialog model...
      downloadDialog.ShowDialog();

      // The dialog may be closed early, so the download is waited for before everything closes...
      try
      {
        // Wait rethrows a faulted download as an AggregateException, caught below.
        waitForIt.Wait();
      }
      catch (AggregateException e)
      {
        // The ?. guard passes a null message when no inner exception is set.
        messageBox.Show(e.InnerException?.Message, "Download Failed");
      }
      // Shuts down after the download whether it succeeded or failed.
      Shutdown();
      return false;
    }

    /// <summary>
    /// Returns true as soon as one profile file name is found in the folder; an empty profile list
    /// gives false.
    /// </summary>
    private bool SomeGisFilesAlreadyExist()
    {
      var fileList = GetListOfExistingGisFiles();
      
      var profileList = GetListOfFilesFromProfile();
      
      foreach (var profileFile in profileList)
      {
        if (fileList.Contains(profileFile))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Example: profile names a.geodatabase and b.geodatabase, folder holds only a.geodatabase, so
    /// b is missing and the result is true. An empty profile list returns false. Contains compares
    /// case-sensitively, so A.geodatabase does not match a.geodatabase.
    /// </summary>
    private bool AnyGisDataIsMssing()
    {
      var fileList = GetListOfExistingGisFiles();

      var profileList = GetListOfFilesFromProfile();

      foreach (var profileFile in profileList)
      {
        //It it is missing, return true
        if (!fileList.Contains(profileFile))
          return true;
      }

      // Nothing is missing.
      return false;

    }

    /// <summary>
    /// Lists the profile names that are absent from the folder, one "  - name" line each, inside a
    /// message naming the agency and profile ids.
    /// </summary>
    private void NotifyUserWhichFilesAreMissing()
    {
      var notDownloadedFiles = new List<string>();

      var fileList = GetListOfExistingGisFiles();
      var profileList = GetListOfFilesFromProfile();
      foreach (var profileFile in profileList)
      {
        if (fileList.Contains(profileFile))
          continue;
        notDownloadedFiles.Add(profileFile);
      }

      var messageBuilder = new StringBuilder();
      messageBuilder.Append("The following files were specified in your profile (" +
                            runtimeSettings.AgencyId + "." + runtimeSettings.ProfileId + ") \n "
                            + "but GarteNor could not download them:\n\n");

      foreach (var fileName in notDownloadedFiles)
      {
        messageBuilder.Append("  - " + fileName + " \n");
      }
      messageBuilder.Append("\n GarteNor will use existing files... Please contact support if this message persists");

      messageBox.Show(messageBuilder.ToString(), "Some files not downloaded...");
    }

    /// <summary>
    /// Directory.GetFiles throws if the GIS data folder does not exist.
    /// </summary>
    private IList<string> GetListOfExistingGisFiles()
    {
      // Returns file names only, without directory, so they compare with the profile's file
      // names.
      return Directory.GetFiles(runtimeSettings.GisDataFolder, searchPattern)
        .Select(Path.GetFileName)
        .ToList();
    }

    /// <summary>
    /// The profile key joins the ids with a dot, e.g. AgencyId "12" and ProfileId "main" give
    /// "12.main"; each entry is cut to its file name, so "C:\data\roads.geodatabase" becomes
    /// "roads.geodatabase".
    /// </summary>
    private IList<string> GetListOfFilesFromProfile()
    {
      return localProfileRepository.GetProfile(runtimeSettings.AgencyId + "." + runtimeSettings.ProfileId).GisDataFiles.Select(Path.GetFileName).ToList();
    }


    /// <summary>
    /// Copies only when the cache reports cached files.
    /// </summary>
    private void CopyCachedGisFiles()
    {
      if (gisDataCache.HasCachedFiles())
        gisDataCache.CopyFilesFromCache();
    }

    private bool IsAlreadyListening()
    {
      return listenerChecker.IsListening();
    }

    private bool IsLicenseValid()
    {
      bool isLicenseKeyValid = licenseManager.IsLicenseValid(string.Empty);
      return isLicenseKeyValid;
    }

    /// <summary>
    /// The view model is built from the view and the application and bound as DataContext before
    /// Show.
    /// </summary>
    private void LaunchApplicationInternal()
    {
      var view = viewFactory.Create<IMainView>();
      var viewModel = mainViewModelFactory.Create(view, application);
      view.DataContext = viewModel;
      view.Show();
    }


    private bool LaunchedWithArguments()
    {
      return args.Length > 0;
    }

    private void NotifyInvalidLicenseAndExit()
    {
      var dialog = viewFactory.Create<IInvalidLicenseDialog>();
      dialog.ShowDialog();
      Shutdown();
    }


    private void NotifyNoFilesToDownload()
    {
      var messageToNotifyUserNoFiles = string.Format("The current profile: {0} does not have any " +
                                                     "associated GIS data files.\n\nPlease contact support at " +
                                                     " support@gisupdates.example  and notify them of this error.\n\nGarteNor" +
                                                     " will now exit", runtimeSettings.AgencyId);

      messageBox.Show(messageToNotifyUserNoFiles, "Unable to launch GarteNor");
    }

    private void SendDataAndExit()
    {
      SendLiveCadDataToExistingListener();
      Shutdown();
    }

    /// <summary>
    /// Reads args[0] without a length check; both callers run it only after LaunchedWithArguments
    /// returned true.
    /// </summary>
    private void SendLiveCadDataToExistingListener()
    {
      var firstArg = args[0];
      liveCadDataSender.SendData(firstArg);
    }

    private void Shutdown()
    {
      application.Shutdown();
    }

    private void UpdateCacheFromRemote()
    {
      // The task runs on the thread pool and is not awaited, so launch goes on at once and
      // exceptions from it are not observed here.
      var cacheUpdateTask = Task.Run(() => remoteGisData.UpdateCacheFromRemoteSourceAsync());
    }
  }

  public interface IApplicationLauncher
  {
    void LaunchApplicationAsync();
  }
}
