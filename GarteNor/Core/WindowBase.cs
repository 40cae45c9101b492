/*
 * Adapts a WPF Window to the IView interface by forwarding each explicitly implemented member to
 * the inherited Window member, so code holding only an IView can show, hide, close and bind the
 * window.
 */
using System;
using DraraRia.ViewModel.Core;
using System.Windows;
using System.ComponentModel;

namespace GarteNor.Core
{
    public class WindowBase : Window, IView
    {
        /// <summary>
        /// Both casts throw InvalidCastException on a mismatched type, such as an Owner window that
        /// is not an IView; null passes through unchanged.
        /// </summary>
        public IView ParentView
        {
            get
            {
                return (IView)Owner;
            }
            set
            {
                Owner = (Window)value;
            }
        }
        bool IView.Activate()
        {
            return base.Activate();
        }

        void IView.Close()
        {
            base.Close();
        }

        object IView.DataContext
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

        void IView.Hide()
        {
            base.Hide();
        }

        void IView.Show()
        {
            base.Show();
        }

        Nullable<bool> IView.ShowDialog()
        {
            return base.ShowDialog();
        }

        /// <summary>
        /// Handlers attach straight to Window.Closing, so setting Cancel in one keeps the window
        /// open.
        /// </summary>
        event CancelEventHandler IView.Closing
        {
            add { base.Closing += value; }
            remove { base.Closing -= value; }
        }

        event EventHandler IView.Closed
        {
            add { base.Closed += value; }
            remove { base.Closed -= value; }
        }
    }
}
