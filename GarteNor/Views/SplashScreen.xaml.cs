/*
 * Loads its window from XAML and implements ISplashScreen by forwarding every explicitly
 * implemented IView member to the matching Window member, keeping no state beyond the window's
 * own. The file has no using directive for System, so the Closed event's type is spelled out as
 * System.EventHandler.
 */
using System.ComponentModel;
using System.Windows;

namespace GarteNor.Views
{
    public partial class SplashScreen : Window, DraraRia.ViewModel.SplashScreen.ISplashScreen
    {
        #region Constructors and Destructors

        /// <summary>
        /// Inside GarteNor.Views this name binds to this window, not to System.Windows.SplashScreen.
        /// InitializeComponent loads the XAML, so named elements exist only after it returns.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Explicit Interface Methods

        bool DraraRia.ViewModel.Core.IView.Activate()
        {
            // Returns true when activation succeeded; the plain name Activate here means
            // Window.Activate, so the explicit member does not call itself.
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
                // Setting this replaces the DataContext that the window's child elements inherit,
                // so bindings in the XAML switch to the new object.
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

        event System.EventHandler DraraRia.ViewModel.Core.IView.Closed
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
