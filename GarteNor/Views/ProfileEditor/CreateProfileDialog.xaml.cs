/*
 * Loads its XAML in the constructor and satisfies ICreateProfileDialog by forwarding every
 * explicitly implemented IView member to the same-named Window member, so interface callers and
 * WPF share one window and one set of events.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views.ProfileEditor
{
    /// <summary>
    /// Interaction logic for CreateProfileDialog.xaml.
    /// </summary>
    public partial class CreateProfileDialog : Window, ICreateProfileDialog
    {
        #region Constructors and Destructors

        public CreateProfileDialog() => InitializeComponent();

        #endregion Constructors and Destructors

        #region Explicit Interface Methods

        bool DraraRia.ViewModel.Core.IView.Activate() => Activate();

        void DraraRia.ViewModel.Core.IView.Close() => Close();

        void DraraRia.ViewModel.Core.IView.Hide() => Hide();

        void DraraRia.ViewModel.Core.IView.Show() => Show();

        /// <summary>
        /// Modal: blocks the caller until the window closes, then returns DialogResult, which stays
        /// null if the window closes without one being set.
        /// </summary>
        bool? DraraRia.ViewModel.Core.IView.ShowDialog() => ShowDialog();

        #endregion Explicit Interface Methods

        #region Explicit Interface Events And Properties

        object DraraRia.ViewModel.Core.IView.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        event CancelEventHandler DraraRia.ViewModel.Core.IView.Closing
        {
            // Handlers go straight onto Window.Closing, so one of them can set Cancel to keep the
            // window open.
            add { Closing += value; }
            remove { Closing -= value; }
        }

        event EventHandler DraraRia.ViewModel.Core.IView.Closed
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        #endregion Explicit Interface Events And Properties
    }
}
