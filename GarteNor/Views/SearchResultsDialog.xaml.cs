/*
 * Loads its window from XAML and implements ISearchResultsDialog purely by delegation: each
 * explicitly implemented IView member calls or wraps the Window member with the same name, so the
 * interface adds no behaviour beyond Window's own.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    public partial class SearchResultsDialog : Window, ISearchResultsDialog
    {
        #region Constructors and Destructors

        public SearchResultsDialog()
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
            Hide();
        }

        void DraraRia.ViewModel.Core.IView.Show()
        {
            // Non-modal: returns at once and leaves the window open beside others, unlike
            // ShowDialog below.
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
                // Sets the window's DataContext, which its child elements inherit unless they set
                // their own, so the XAML bindings resolve against this object.
                DataContext = value;
            }
        }

        event CancelEventHandler DraraRia.ViewModel.Core.IView.Closing
        {
            add
            {
                // The handler is added to Window.Closing itself, so removing the same delegate
                // through the interface detaches it.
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
