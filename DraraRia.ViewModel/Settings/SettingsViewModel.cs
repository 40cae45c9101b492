/*
 * Backs the settings dialog. On construction it loads six settings objects from their JSON files
 * through the repository, wraps each in a view model from the settings factory, and exposes them
 * for binding along with Save and Close commands. Save asks each child view model to save in turn,
 * then closes the view through the closer created for it.
 */
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;

using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;
using DraraRia.ViewModel.Settings.General;
using DraraRia.ViewModel.Settings.GisData;
using DraraRia.ViewModel.Settings.Search;
using DraraRia.ViewModel.Settings.SearchLayer;
using DraraRia.ViewModel.Settings.TargetMaps;
using DraraRia.Model.Search;
using DraraRia.Model.Settings;
using DraraRia.Repository.Settings;


namespace DraraRia.ViewModel.Settings
{
    public class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {
        private readonly IViewCloser closer;
        private readonly ISettingsFactory settingsFactory;
        private readonly IJsonSettingsRepository settingsRepository;


        public SettingsViewModel(IView settingsView, IJsonSettingsRepository settingsRepository,
            ICloseViewCommandFactory closeViewCommandFactory, IViewCloserFactory viewCloserFactory,
            ISettingsFactory settingsFactory)
        {
            // Both dependencies must be assigned before CreateSettingsViewModels runs, because
            // LoadSettings reads them.
            this.settingsFactory = settingsFactory;
            this.settingsRepository = settingsRepository;

            CreateSettingsViewModels();
            CreateSaveCommand();

            // The view itself is not kept. Only the closer made from it is stored, and both
            // CloseCommand and Save use it.
            closer = viewCloserFactory.Create(settingsView);
            CloseCommand = closeViewCommandFactory.Create(closer);
        }


        public IAddressSearchLayerSettingsViewModel AddressSearchLayerSettings { get; private set; }

        public ICommand CloseCommand { get; }

        public IGeneralSettingsViewModel GeneralSettings { get; private set; }

        public IGisDataSettingsViewModel GisDataSettings { get; private set; }

        public IIntersectionSearchLayerSettingsViewModel IntersectionSearchLayerSettings { get; private set; }

        public ICommand SaveCommand { get; private set; }

        public ISearchSettingsViewModel SearchSettings { get; private set; }

        public ITargetMapSettingsViewModel TargetMapSettings { get; private set; }


        private void CreateSaveCommand()
        {
            // RelayCommand is built without a CanExecute predicate, so Save is always enabled.
            SaveCommand = new RelayCommand(Save);
        }

        /// <summary>
        /// Each call pairs a file name with the settings model type stored in it. These names must
        /// match the ones the corresponding child view models pass to their base class.
        /// </summary>
        private void CreateSettingsViewModels()
        {
            TargetMapSettings = 
                LoadSettings<ITargetMapSettingsViewModel, TargetMapSettings>(@"TargetMapPaths.json");

            GisDataSettings = 
                LoadSettings<IGisDataSettingsViewModel, GisDataSettings>(@"GisDataSettings.json");

            GeneralSettings = 
                LoadSettings<IGeneralSettingsViewModel, GeneralSettings>(@"GeneralSettings.json");

            SearchSettings = 
                LoadSettings<ISearchSettingsViewModel, SearchSettings>(@"SearchSettings.json");

            IntersectionSearchLayerSettings =
                LoadSettings<IIntersectionSearchLayerSettingsViewModel, IntersectionSearchLayerSettings>
                    (@"IntersectionSearchLayerSettings.json");

            AddressSearchLayerSettings =
                LoadSettings<IAddressSearchLayerSettingsViewModel, AddressPointSearchLayerSettings>
                    (@"AddressSearchLayerSettings.json");
        }

        private T GetSettings<T>(string settingsFileName)
        {
            return settingsRepository.Load<T>(settingsFileName);
        }

        /// <summary>
        /// Loading and wrapping are separate steps: the repository loads a TSettings from the file,
        /// then the factory builds the TSettingsViewModel around that instance.
        /// </summary>
        private TSettingsViewModel LoadSettings<TSettingsViewModel, TSettings>(string settingsFilename)
            where TSettingsViewModel : ISettings
        {
            var settings = GetSettings<TSettings>(settingsFilename);
            return settingsFactory.Create<TSettingsViewModel, TSettings>(settings);
        }

        /// <summary>
        /// Children are saved one after another in this fixed order. If any Save throws, the
        /// remaining ones are skipped and the dialog stays open.
        /// </summary>
        private void Save()
        {
            TargetMapSettings.Save();
            SearchSettings.Save();
            IntersectionSearchLayerSettings.Save();
            AddressSearchLayerSettings.Save();
            GeneralSettings.Save();
            GisDataSettings.Save();
            closer.Close();
        }
    }
}
