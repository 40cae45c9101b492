/*
 * Loads its window from XAML and exposes the window's own show, hide, close, activate, data
 * context and close events through the IView members that IDownloadProgressDialog brings in. Every
 * IView member is implemented explicitly and forwards to the matching Window member, so code
 * holding the interface drives this same window. Callers set DataContext before showing it so the
 * XAML bindings have a source.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views.GisDataDownload
{
    /// <summary>
    /// Interaction logic for DownloadProgressDialog.xaml.
    /// </summary>
    public partial class DownloadProgressDialog : Window, IDownloadProgressDialog
    {
        #region Constructors and Destructors

        public DownloadProgressDialog()
        {
            InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Explicit Interface Methods

        bool DraraRia.ViewModel.Core.IView.Activate()
        {
            // In an explicit implementation the plain name Activate binds to Window.Activate, not
            // to this member, so the call does not recurse; it returns true when activation
            // succeeded.
            return Activate();
        }

        void DraraRia.ViewModel.Core.IView.Close()
        {
            Close();
        }

        void DraraRia.ViewModel.Core.IView.Hide()
        {
            Hide();
        }

        void DraraRia.ViewModel.Core.IView.Show()
        {
            Show();
        }

        bool? DraraRia.ViewModel.Core.IView.ShowDialog()
        {
            return ShowDialog();
        }

        #endregion Explicit Interface Methods

        #region Explicit Interface Events And Properties

        object DraraRia.ViewModel.Core.IView.DataContext
        {
            get
            {
                return DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        event CancelEventHandler DraraRia.ViewModel.Core.IView.Closing
        {
            add
            {
                Closing += value;
            }
            remove
            {
                Closing -= value;
            }
        }

        event EventHandler DraraRia.ViewModel.Core.IView.Closed
        {
            add
            {
                Closed += value;
            }
            remove
            {
                Closed -= value;
            }
        }

        #endregion Explicit Interface Events And Properties
    }
}
