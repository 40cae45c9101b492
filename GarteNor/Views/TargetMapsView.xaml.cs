/*
 * Loads its window from XAML and satisfies ITargetMapsView by forwarding every explicitly
 * implemented IView member to the same-named Window member, leaving Window to keep all the state.
 * Show, ShowDialog, Hide and Close therefore carry Window's usual rules, such as no showing after
 * Close.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DraraRia.Model;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    /// <summary>
    /// Interaction logic for TargetMapsView.xaml.
    /// </summary>
    public partial class TargetMapsView : Window, ITargetMapsView
    {
        #region Constructors and Destructors

        public TargetMapsView()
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
            // Hiding keeps the window and its DataContext alive and raises no close events, so a
            // later Show brings the same window back.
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

        /// <summary>
        /// Closed fires after the window has closed and cannot be cancelled; handlers are attached
        /// to Window.Closed directly.
        /// </summary>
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
