/*
 * Lets the user edit a list of GIS data paths that the base class stores as GisDataSettings.json.
 * The paths are copied into AvailableGisDataPaths, and the add, edit and delete commands are built
 * by a factory that receives this view model. Save writes the edited list back into Data before
 * the base class saves it.
 */
using GalaSoft.MvvmLight;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.Settings;
using DraraRia.Repository.Settings;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace DraraRia.ViewModel.Settings.GisData
{
    public class GisDataSettingsViewModel : JsonSettingsViewModel<GisDataSettings>, IGisDataSettingsViewModel
    {
        public GisDataSettingsViewModel(
            GisDataSettings settings,
            IJsonSettingsRepository jsonSettingsRepository,
            IGisDataPathCommandFactory commandFactory,
            IRuntimeSettings runtimeSettings,
            IPath path)
            : base("GisDataSettings.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
            // The collection copies the paths, so edits do not reach the settings object until
            // Save runs. A null path array makes this constructor throw.
            AvailableGisDataPaths = new ObservableCollection<string>(settings.GisDataPaths);

            AddGisDataPathCommand = commandFactory.Create<IAddGisDataPathCommand>(this);
            EditGisDataPathCommand = commandFactory.Create<IEditGisDataPathCommand>(this);
            DeleteGisDataPathCommand = commandFactory.Create<IDeleteGisDataPathCommand>(this);
        }

        public ICommand AddGisDataPathCommand { get; }
        public ObservableCollection<string> AvailableGisDataPaths { get; }
        public ICommand DeleteGisDataPathCommand { get; }
        public ICommand EditGisDataPathCommand { get; }

        public override void Save()
        {
            // Takes a snapshot array of the current list before base.Save persists Data, so the
            // saved file reflects the edits.
            Data.GisDataPaths = AvailableGisDataPaths.ToArray();
            base.Save();
        }

        public event PropertyChangedEventHandler SelectedPathChanged;

        private string selectedPath;

        public string SelectedPath
        {
            get
            {
                return selectedPath;
            }
            set
            {
                selectedPath = value;
                RaisePropertyChanged(() => SelectedPath);
                // Raises a dedicated event besides the general PropertyChanged, so listeners can
                // follow only path selection.
                OnSelectedPathChanged(new PropertyChangedEventArgs("SelectedPath"));
            }
        }

        protected virtual void OnSelectedPathChanged(PropertyChangedEventArgs e)
        {
            SelectedPathChanged?.Invoke(this, e);
        }
    }
}
