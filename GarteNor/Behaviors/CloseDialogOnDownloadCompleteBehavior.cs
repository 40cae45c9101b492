/*
 * Restarts the application when a download finishes. Once IsDownloadComplete becomes true on an
 * element, a new process is started from the entry assembly's file, and then the Window held in
 * that same element's Target is closed. Target therefore has to be set before the flag turns true.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace GarteNor.Behaviors
{
    public class CloseDialogOnDownloadCompleteBehavior
    {
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.RegisterAttached("Target",
                typeof(Window),
                typeof(CloseDialogOnDownloadCompleteBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty IsDownloadCompleteProperty =
            DependencyProperty.RegisterAttached("IsDownloadComplete", typeof(bool),
                typeof(CloseDialogOnDownloadCompleteBehavior),
                new PropertyMetadata(false, HandleIsDownloadCompleteChanged));

        public static bool GetIsDownloadComplete(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDownloadCompleteProperty);
        }

        public static Window GetTarget(DependencyObject obj)
        {
            return (Window)obj.GetValue(TargetProperty);
        }

        public static void SetIsDownloadComplete(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDownloadCompleteProperty, value);
        }

        public static void SetTarget(DependencyObject obj, Window value)
        {
            obj.SetValue(TargetProperty, value);
        }

        static void HandleIsDownloadCompleteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs on every change, but it reads the current value and acts only when
            // it is true, so setting the flag back to false does nothing.
            if (GetIsDownloadComplete(d))
            {
                var targetWindow = GetTarget(d);
                
                // The new instance starts before the current window closes. Without a Target,
                // GetTarget returns null, and Close then throws after the new process has already
                // started.
                LaunchGarteNor();

                targetWindow.Close();
            }
        }

        private static void LaunchGarteNor()
        {
            Process.Start(Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Shows a modal box owned by the given window, which tells the user to click OK to
        /// restart.
        /// </summary>
        private static void NotifyDownloadComplete(Window window)
        {
            MessageBox.Show(window, "All GIS Files downloaded.  Click OK to restart GarteNor.", "GIS Download Complete");
        }
    }
}
