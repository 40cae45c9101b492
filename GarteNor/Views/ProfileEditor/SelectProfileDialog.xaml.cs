/*
 * Loads its window from XAML and fulfils ISelectProfileDialog by forwarding every explicitly
 * implemented IView member to the matching Window member. It keeps no state of its own: whatever
 * the interface reads or changes is the window's visibility, DataContext and event handler lists.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraraRia.ViewModel.Profile.Select;

namespace GarteNor.Views.ProfileEditor
{
    /// <summary>
    /// Interaction logic for SelectProfileDialog.xaml.
    /// </summary>
    public partial class SelectProfileDialog : Window, ISelectProfileDialog
    {
        #region Constructors and Destructors

        public SelectProfileDialog()
        {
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
            // Hide only makes the window invisible; it stays open, raises neither Closing nor
            // Closed, and can be shown again with Show.
            Hide();
        }

        void DraraRia.ViewModel.Core.IView.Show()
        {
            Show();
        }

        bool? DraraRia.ViewModel.Core.IView.ShowDialog()
        {
            // Throws InvalidOperationException if the window is already visible or has been
            // closed; otherwise it blocks until the window closes and returns DialogResult.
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
