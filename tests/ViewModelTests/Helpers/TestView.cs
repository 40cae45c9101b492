/*
 * Implements every window interface the view models ask for, recording visibility, closing and
 * bring-to-front calls so assertions can read them afterwards. Each instance adds itself to the
 * shared app's Views list when built, so that list keeps creation order. ShowDialog hands control
 * to the app's OnShowDialog callback on the calling thread and returns only once the callback has
 * finished.
 */
using System;
using System.ComponentModel;
using DraraRia.ViewModel.Profile.Select;
using DraraRia.ViewModel.SplashScreen;
using DraraRia.ViewModel.View;

namespace ViewModelTests.Helpers
{
    /// <summary>
    /// Stands in for every WPF window behind the view interfaces. ShowDialog runs the test's OnShowDialog as the user's
    /// actions and returns when it is done.
    /// </summary>
    internal sealed class TestView : IMainView, ISplashScreen, ITargetMapsView, IEditProfileDialog, ICreateProfileDialog,
        ISettingsDialog, IDownloadProgressDialog, IInvalidLicenseDialog, IAboutDialog, IHelpDialog, ISearchResultsDialog,
        ICacheUpdateCompletedDialog, ISelectProfileDialog
    {
        private readonly TestApp app;

        public TestView(TestApp app)
        {
            this.app = app;
            // Registering here is what lets assertions compare app.Views in creation order, as the
            // launcher tests do.
            app.Views.Add(this);
        }

        public event CancelEventHandler Closing;
        public event EventHandler Closed;

        public int BroughtToFront { get; private set; }
        public object DataContext { get; set; }
        public bool IsClosed { get; private set; }
        public bool IsVisible { get; private set; }

        /// <summary>
        /// Activate reports success only while the view is visible, so it fails after Hide,
        /// Minimize or Close.
        /// </summary>
        public bool Activate() => IsVisible;

        public void BringToFront() => BroughtToFront++;

        public void Close()
        {
            // Closing gets a fresh CancelEventArgs whose Cancel flag is never read, so a handler
            // cannot keep the view open. Closed is raised only after both flags have been updated.
            Closing?.Invoke(this, new CancelEventArgs());
            IsVisible = false;
            IsClosed = true;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        public void Hide() => IsVisible = false;

        public void Minimize() => IsVisible = false;

        public void Show() => IsVisible = true;

        public bool? ShowDialog()
        {
            IsVisible = true;
            app.OnShowDialog?.Invoke(this);
            // Always reports an accepted dialog; with no callback set, the dialog returns at once.
            return true;
        }
    }
}
