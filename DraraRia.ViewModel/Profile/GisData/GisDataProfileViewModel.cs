/*
 * Builds the GIS data tree for a profile and reports which files are ticked. At construction it
 * loads GisDataSettings.json and creates one root folder node per entry in GisDataPaths; each
 * folder node then loads its own subtree. SelectedGisDataFiles walks the tree depth-first on every
 * read and returns a new array of the ticked file paths.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;
using System.Collections.Generic;
using System.Linq;
using DraraRia.ViewModel.Profile.GisData.TreeView;

namespace DraraRia.ViewModel.Profile.GisData
{
    public class GisDataProfileViewModel : ViewModelBase, IGisDataProfileViewModel
    {
        private readonly AgencySettings profile;
        private readonly IJsonSettingsRepository settingsRepository;
        private readonly IGisDataFolderViewModelFactory folderViewModelFactory;

        public GisDataProfileViewModel(AgencySettings profile,
                                       IJsonSettingsRepository jsonSettingsRepository, IGisDataFolderViewModelFactory folderViewModelFactory)
        {
            this.profile = profile;
            settingsRepository = jsonSettingsRepository;
            this.folderViewModelFactory = folderViewModelFactory;
            AvailableItems = new ObservableCollection<IGisDataTreeViewNode>();
            PopulateRootFolders();
        }

        public ObservableCollection<IGisDataTreeViewNode> AvailableItems { get; }

        /// <summary>
        /// Each folder's own ticked files come first, then its subfolders' in order. For example,
        /// root A with a1 ticked and subfolder B with b1 ticked yields [a1, b1]; no roots yield an
        /// empty array.
        /// </summary>
        public string[] SelectedGisDataFiles
        {
            get
            {
                var selectedFiles = new List<string>();
                var folders = AvailableItems.OfType<IGisDataFolderTreeViewNode>();
                foreach (var folder in folders)
                {
                    AddSelectedFiles(selectedFiles, folder);
                }
                return selectedFiles.ToArray();
            }
        }

        /// <summary>
        /// Recurses once per nesting level, so the call depth equals the folder depth.
        /// </summary>
        private static void AddSelectedFiles(List<string> selectedFiles, IGisDataFolderTreeViewNode folder)
        {
            selectedFiles.AddRange(folder.GetSelectedFiles());
            var folders = folder.Children.OfType<IGisDataFolderTreeViewNode>();
            foreach (var f in folders)
            {
                AddSelectedFiles(selectedFiles, f);
            }
        }

        private void PopulateRootFolders()
        {
            // The settings are read once, here. Later changes to GisDataSettings.json are not seen
            // by this instance.
            var settingsFile = settingsRepository.Load<GisDataSettings>("GisDataSettings.json");
            var roots = settingsFile.GisDataPaths;
            foreach (var root in roots)
            {
                var databaseFolder = folderViewModelFactory.Create(root, profile);
                AvailableItems.Add(databaseFolder);
            }
        }
    }
}
