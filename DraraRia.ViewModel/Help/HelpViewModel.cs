/*
 * Backs the help view with a fixed message and a command that closes that view.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;
using Esri.ArcGISRuntime.Geometry;

namespace DraraRia.ViewModel.Help
{
    public class HelpViewModel : ViewModelBase, IHelpViewModel
    {
        private readonly IViewCloser closer;
        private readonly Settings.ISettingsFactory settingsFactory;

        public HelpViewModel(IView helpView, IJsonSettingsRepository settingsRepository,
            ICloseViewCommandFactory closeViewCommandFactory,
            IViewCloserFactory viewCloserFactory, Settings.ISettingsFactory settingsFactory)
        {
            this.settingsFactory = settingsFactory;
            // The closer is bound to the view passed in, so CloseCommand closes that help view.
            closer = viewCloserFactory.Create(helpView);
            CloseCommand = closeViewCommandFactory.Create(closer);
        }

        public string HelpMessage
        {
            // Returns the same text on every read, so no change notification is raised for it.
            get { return "This is the help message for GarteNor.Net"; }
        }

        public ICommand CloseCommand { get; }
    }
}
