using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;
using System.Windows;
using GarteNor.Views;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel;
using DraraRia.ViewModel.Prompter;
using System.Windows.Controls;
using Esri.ArcGISRuntime.Controls;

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
