/*
 * Holds the target map folder list. Paths from Data are copied into an observable collection that
 * the commands edit, and Save writes that collection back into Data before calling the base Save.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Common;
using DraraRia.Repository.Settings;
using GalaSoft.MvvmLight;
using DraraRia.Model.Settings;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public class TargetMapSettingsViewModel : JsonSettingsViewModel<TargetMapSettings>, ITargetMapSettingsViewModel
    {
        private string selectedPath;
        

        public TargetMapSettingsViewModel(TargetMapSettings settings,
            IJsonSettingsRepository jsonSettingsRepository,
            ITargetMapCommandsFactory targetMapCommandsFactory,
            IRuntimeSettings runtimeSettings, IPath path)
            : base("TargetMapPaths.json", settings, jsonSettingsRepository, runtimeSettings, path)
        {
            // Data.TargetMapPaths must not be null, because the ObservableCollection constructor
            // throws on a null sequence. Later edits affect only this copy until Save.
            TargetMapPaths = new ObservableCollection<string>(Data.TargetMapPaths);

            // The commands are created after TargetMapPaths is set, because each one receives this
            // view model and acts on its collection.
            AddTargetMapPathCommand = targetMapCommandsFactory.CreateAddCommand(this);
            EditTargetMapPathCommand = targetMapCommandsFactory.CreateEditCommand(this);
            DeleteTargetMapPathCommand = targetMapCommandsFactory.CreateDeleteCommand(this);
        }


        public System.Windows.Input.ICommand AddTargetMapPathCommand { get; }

        public System.Windows.Input.ICommand DeleteTargetMapPathCommand { get; }

        public System.Windows.Input.ICommand EditTargetMapPathCommand { get; }


        public override void Save()
        {
            // ToArray takes a snapshot, so Data stays unlinked from the collection and must be
            // refreshed this way on every save.
            Data.TargetMapPaths = TargetMapPaths.ToArray();
            base.Save();
        }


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
            }
        }

        public ObservableCollection<string> TargetMapPaths { get; }
    }
}
