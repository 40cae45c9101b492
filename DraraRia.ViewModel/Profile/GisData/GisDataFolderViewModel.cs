/*
 * Tree-view node for one folder of GIS data. On construction it walks the file system at once. It
 * adds a child node per subfolder, and because these are built through the factory, the whole
 * subtree loads recursively. It then adds a file node per .geodatabase file returned for this
 * folder. File nodes start ticked when the profile's GisDataFiles already lists their path.
 * GetSelectedFiles reports only this folder's own files, so callers must recurse through child
 * folders themselves.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Profile.GisData.TreeView;
using System.Linq;

namespace DraraRia.ViewModel.Profile.GisData
{
    public class GisDataFolderViewModel : ViewModelBase, IGisDataFolderViewModel
    {
        private readonly IDirectory directory;
        private readonly IGisDataFileViewModelFactory fileViewModelFactory;
        private readonly IGisDataFolderViewModelFactory folderViewModelFactory;
        private readonly AgencySettings profile;

        public GisDataFolderViewModel(string path, AgencySettings profile,
                                      IGisDataFileViewModelFactory fileViewModelFactory,
                                      IGisDataFolderViewModelFactory folderViewModelFactory, IDirectory directory)
        {
            this.profile = profile;
            this.fileViewModelFactory = fileViewModelFactory;
            this.folderViewModelFactory = folderViewModelFactory;
            this.directory = directory;
            Path = path;
            Children = new ObservableCollection<IGisDataTreeViewNode>();
            // Subfolders are added before files, so every folder node comes before every file node
            // in Children.
            LoadChildFolders();
            LoadFiles();
        }

        public ObservableCollection<IGisDataTreeViewNode> Children { get; }

        public IEnumerable<string> GetSelectedFiles()
        {
            // This is a deferred LINQ query. It reads IsSelected when it is enumerated, not when
            // it is called, and OfType skips child folder nodes.
            return Children.
                OfType<IGisDataFileTreeViewNode>().
                Where(p => p.IsSelected).
                Select(p => p.FileName);
        }

        public string Header
        {
            get { return Path; }
        }

        public string Path { get; }

        private void LoadChildFolders()
        {
            var childFolders = directory.GetDirectories(Path);
            foreach (var folder in childFolders)
            {
                Children.Add(folderViewModelFactory.Create(folder, profile));
            }
        }

        private void LoadFiles()
        {
            var childFiles = directory.GetFiles(Path, "*.geodatabase");
            foreach (var file in childFiles)
            {
                // The match is on the whole path string, so the stored path must be spelled
                // exactly as the directory listing returns it.
                var fileIsSelected = profile.GisDataFiles.Contains(file);
                var fileViewModel = fileViewModelFactory.Create(file);
                fileViewModel.IsSelected = fileIsSelected;
                Children.Add(fileViewModel);
            }
        }
    }
}
