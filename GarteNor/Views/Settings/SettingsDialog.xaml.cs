/*
 * Builds its window from XAML and exposes it through ISettingsDialog, whose IView members are each
 * implemented explicitly and forwarded to the same-named Window member. Opening it through
 * ShowDialog makes the caller wait until the window closes, and Closing lets a listener veto the
 * close.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views.Settings
{
    /// <summary>
    /// Interaction logic for SettingsDialog.xaml.
    /// </summary>
    public partial class SettingsDialog : Window, ISettingsDialog
    {
        #region Constructors and Destructors

        public SettingsDialog()
        {
            // Must run before any interface member is used, because the generated
            // InitializeComponent builds the element tree that the bindings and show calls work
            // on.
            InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Explicit Interface Methods

        bool DraraRia.ViewModel.Core.IView.Activate()
        {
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
            // The returned DialogResult is null unless something set it before the window closed.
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
