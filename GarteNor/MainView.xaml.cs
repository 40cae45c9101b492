using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;
using System.Windows;
using GarteNor.Views;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel;
using DraraRia.ViewModel.Prompter;
using System.Windows.Controls;
using Esri.ArcGISRuntime.Controls;
using ViewBase = GarteNor.Views.ViewBase;

namespace GarteNor
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : ViewBase, IMainView
    {
        public MainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restores a minimized window and activates it, so live CAD searches show in front.
        /// </summary>
        public void BringToFront()
        {
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }

            Activate();
        }

        /// <summary>
        /// Sets WindowState directly, so view models can minimize the main window through
        /// IMainView.
        /// </summary>
        public void Minimize()
        {
            this.WindowState = WindowState.Minimized;
        }

        private void MapScaleDisplay_Loaded()
        {
        }
    }
}
