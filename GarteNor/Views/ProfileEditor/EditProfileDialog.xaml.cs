/*
 * Builds its window from XAML and meets IEditProfileDialog by routing every IView method, property
 * and event, implemented explicitly, to the same-named Window member. The explicit form keeps the
 * interface members apart from Window's public ones while both act on one window. A view model can
 * therefore set DataContext, show the window and listen for its closing through the interface
 * alone.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views.ProfileEditor
{
    /// <summary>
    /// Interaction logic for EditProfileDialog.xaml.
    /// </summary>
    public partial class EditProfileDialog : Window, IEditProfileDialog
    {
        #region Constructors and Destructors

        public EditProfileDialog()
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
            // Close first raises Closing; only if no handler cancels it does the window close and
            // raise Closed, after which it cannot be shown again.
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
