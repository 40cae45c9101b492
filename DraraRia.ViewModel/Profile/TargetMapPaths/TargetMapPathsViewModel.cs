/*
 * Manages the target map folders kept in a shared settings file, and which of them the current
 * profile uses. The constructor loads TargetMapPaths.json first, because SetTargetMapPaths and
 * FolderIsUnique both read targetMapSettings. It then adds one row per stored path, ticked when
 * the profile's TargetMapPaths contains it. Adding a folder through the browser dialog appends it
 * ticked and saves the whole list back at once. SelectedMapPaths returns the ticked paths in list
 * order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.FrameworkWrappers;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    public class TargetMapPathsViewModel : ViewModelBase, ITargetMapPathsViewModel
    {
        private readonly IWpfFolderBrowserDialogFactory browserDialogFactory;
        private readonly ITargetMapPathListItemViewModelFactory listItemViewModelFactory;
        private readonly AgencySettings profile;
        private readonly IJsonSettingsRepository settingsRepository;
        /// <summary>
        /// This is the shared settings object loaded from, and saved to, TargetMapPaths.json.
        /// AddTargetMapPath rewrites its path list from the rows before every save.
        /// </summary>
        private TargetMapSettings targetMapSettings;

        public TargetMapPathsViewModel(AgencySettings profile, IJsonSettingsRepository jsonSettingsRepository,
                                       ITargetMapPathListItemViewModelFactory listItemViewModelFactory,
                                       IWpfFolderBrowserDialogFactory browserDialogFactory)
        {
            this.profile = profile;
            settingsRepository = jsonSettingsRepository;
            this.listItemViewModelFactory = listItemViewModelFactory;
            this.browserDialogFactory = browserDialogFactory;
            TargetMapPaths = new ObservableCollection<ITargetMapPathListItemViewModel>();
            AddTargetMapPathCommand = new RelayCommand(AddTargetMapPath);
            LoadTargetMapPathsFromSettings();
            SetTargetMapPaths();
        }

        public ICommand AddTargetMapPathCommand { get; }

        public string[] SelectedMapPaths
        {
            get
            {
                return TargetMapPaths.Where(p => p.Selected)
                                     .Select(p => p.TargetMapPath)
                                     .ToArray();
            }
        }

        public ObservableCollection<ITargetMapPathListItemViewModel> TargetMapPaths { get; }

        private static bool UserSelectedNewFolder(bool? dialogResult)
        {
            // A null result counts as false; only an explicit true counts as a choice.
            return dialogResult.HasValue && dialogResult.Value;
        }

        private void AddTargetMapPath()
        {
            var browser = browserDialogFactory.Create("Select a Folder to Add");
            // && short-circuits, so the duplicate check runs only after the user confirms. A
            // folder already in the list is ignored with no message.
            if (UserSelectedNewFolder(browser.ShowDialog()) && FolderIsUnique(browser.FileName))
            {
                var listItem = new TargetMapPathListItemViewModel(browser.FileName)
                {
                    Selected = true
                };

                TargetMapPaths.Add(listItem);
                // The stored list is rebuilt from all rows, ticked or not, so the shared file
                // keeps every known folder. The profile's own selection is not written here.
                targetMapSettings.TargetMapPaths = TargetMapPaths.Select(p => p.TargetMapPath)
                                                                 .ToArray();

                settingsRepository.Save(targetMapSettings, "TargetMapPaths.json");
            }
        }

        private bool FolderIsUnique(string selectedFolder)
        {
            // != compares strings ordinally and case-sensitively, so C:\Maps and c:\maps count as
            // different folders.
            return targetMapSettings.TargetMapPaths.All(p => p != selectedFolder);
        }

        private bool IsProfileSelected(string targetMapPath)
        {
            // When the profile's TargetMapPaths is null, every row starts unticked.
            return profile.TargetMapPaths != null && profile.TargetMapPaths.Contains(targetMapPath);
        }

        private void LoadTargetMapPathsFromSettings()
        {
            targetMapSettings = settingsRepository.Load<TargetMapSettings>("TargetMapPaths.json");
        }

        private void SetTargetMapPaths()
        {
            foreach (var path in targetMapSettings.TargetMapPaths)
            {
                var targetMap = listItemViewModelFactory.Create(path);
                targetMap.Selected = IsProfileSelected(path);
                TargetMapPaths.Add(targetMap);
            }
        }
    }
}
