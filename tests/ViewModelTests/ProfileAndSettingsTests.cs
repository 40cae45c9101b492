/*
 * Scripts modal dialogs through app.OnShowDialog. Each ShowDialog call passes its view to the
 * callback, which switches on the view model in DataContext and plays the user's part. Dialogs
 * opened inside the callback nest, because ShowDialog runs the callback again on the same thread.
 * The first test creates profile North, picks a GIS file and an extra target map path, saves, then
 * reopens it to edit and reads the saved JSON. The second edits every path list in the settings
 * dialog and checks that each settings file was rewritten. app.NextFolder is set before each
 * command that asks for a folder.
 */
using System.IO;
using System.Linq;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Settings;
using DraraRia.ViewModel.Profile.Create;
using DraraRia.ViewModel.Profile.Edit;
using DraraRia.ViewModel.Profile.GisData.TreeView;
using DraraRia.ViewModel.Profile.Select;
using DraraRia.ViewModel.Settings;
using DraraRia.ViewModel.View;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class ProfileAndSettingsTests
    {
        [Fact]
        public void ProfileIsCreatedWithItsFilesAndMapPathsThenEdited()
        {
            using (var app = new TestApp())
            {
                // An empty Roads.geodatabase is the only file the profile's GIS tree will list.
                var roads = Path.Combine(app.Folder("GisData"), "Roads.geodatabase");
                File.WriteAllText(roads, "");
                var mainView = app.Resolve<IViewFactory>().Create<IMainView>();
                var selectProfile = app.Resolve<ISelectProfileCommandFactory>().Create(mainView);
                // The add-target-map-path command run in the edit dialog picks up MoreMaps.
                app.NextFolder = app.Folder("MoreMaps");
                app.OnShowDialog = view =>
                {
                    switch (view.DataContext)
                    {
                        case ISelectProfileViewModel select:
                            // Opening the new-profile dialog from inside this callback nests the
                            // next ShowDialog call.
                            select.NewProfileCommand.Execute(null);
                            break;
                        case INewProfileViewModel create:
                            // Both an empty name and "default" must leave the create command
                            // disabled.
                            create.Name = "";
                            Assert.False(create.CreateCommand.CanExecute(null));
                            create.Name = "default";
                            Assert.False(create.CreateCommand.CanExecute(null));
                            create.Name = "North";
                            create.CreateCommand.Execute(null);
                            break;
                        case IEditProfileViewModel edit:
                            // The tree must hold exactly one folder node with exactly one file
                            // node; Single throws otherwise.
                            var file = (IGisDataFileTreeViewNode)((IGisDataFolderTreeViewNode)edit.GisDataProfile.AvailableItems.Single()).Children.Single();
                            file.IsSelected = true;
                            edit.TargetMapPathsViewModel.AddTargetMapPathCommand.Execute(null);
                            edit.SaveCommand.Execute(null);
                            break;
                    }
                };

                selectProfile.Execute(null);

                // The profile is saved to a file named after it.
                var saved = app.ReadJson<AgencySettings>("Profiles", "North.json");
                Assert.Equal(new[] { roads }, saved.GisDataFiles);
                // Only MoreMaps is stored for the new profile; the TargetMaps folder was not
                // selected.
                Assert.Equal(new[] { app.Folder("MoreMaps") }, saved.TargetMapPaths);
                // The added path is also written to the shared TargetMapPaths.json.
                Assert.Contains(app.Folder("MoreMaps"), app.ReadJson<TargetMapSettings>("Settings", "TargetMapPaths.json").TargetMapPaths);
                // Every dialog opened along the way was closed; only the main view stays open.
                Assert.True(app.Views.All(v => v.IsClosed || v == mainView));

                app.OnShowDialog = view =>
                {
                    switch (view.DataContext)
                    {
                        case ISelectProfileViewModel select:
                            select.SelectedItem = select.Profiles.Single(p => p.Name == "North");
                            select.EditProfileCommand.Execute(null);
                            break;
                        case IEditProfileViewModel edit:
                            var file = (IGisDataFileTreeViewNode)((IGisDataFolderTreeViewNode)edit.GisDataProfile.AvailableItems.Single()).Children.Single();
                            // The file chosen at creation is still selected when the profile is
                            // reopened.
                            Assert.True(file.IsSelected);
                            file.IsSelected = false;
                            // Selecting the first listed path, TargetMaps, adds it ahead of
                            // MoreMaps, as checked below.
                            edit.TargetMapPathsViewModel.TargetMapPaths.First().Selected = true;
                            edit.SaveCommand.Execute(null);
                            break;
                    }
                };

                selectProfile.Execute(null);

                saved = app.ReadJson<AgencySettings>("Profiles", "North.json");
                Assert.Empty(saved.GisDataFiles);
                Assert.Equal(new[] { app.Folder("TargetMaps"), app.Folder("MoreMaps") }, saved.TargetMapPaths);
            }
        }

        [Fact]
        public void SettingsDialogEditsPathsAndSavesEachFile()
        {
            using (var app = new TestApp())
            {
                var ownerView = app.Resolve<IViewFactory>().Create<IMainView>();
                // Backdating every settings file to 2000 lets the final check prove that each one
                // was rewritten by the save.
                foreach (var file in Directory.GetFiles(app.Folder("Settings"))) File.SetLastWriteTimeUtc(file, new System.DateTime(2000, 1, 1));
                app.OnShowDialog = view =>
                {
                    // Only the settings dialog opens here, so the cast needs no switch.
                    var settings = (ISettingsViewModel)view.DataContext;
                    settings.SearchSettings.MaxSearchResults = 25;
                    var gis = settings.GisDataSettings;
                    app.NextFolder = app.Folder("Gis2");
                    // GIS paths start as GisData; adding Gis2 gives GisData and Gis2, deleting
                    // GisData leaves Gis2, and editing Gis2 into Gis3 leaves only Gis3.
                    gis.AddGisDataPathCommand.Execute(null);
                    gis.SelectedPath = app.Folder("GisData");
                    gis.DeleteGisDataPathCommand.Execute(null);
                    gis.SelectedPath = app.Folder("Gis2");
                    app.NextFolder = app.Folder("Gis3");
                    gis.EditGisDataPathCommand.Execute(null);
                    var maps = settings.TargetMapSettings;
                    app.NextFolder = app.Folder("Maps2");
                    // Target map paths follow the same pattern: add Maps2, delete TargetMaps, then
                    // edit Maps2 into Maps3.
                    maps.AddTargetMapPathCommand.Execute(null);
                    maps.SelectedPath = app.Folder("TargetMaps");
                    Assert.True(maps.DeleteTargetMapPathCommand.CanExecute(null));
                    maps.DeleteTargetMapPathCommand.Execute(null);
                    maps.SelectedPath = app.Folder("Maps2");
                    app.NextFolder = app.Folder("Maps3");
                    maps.EditTargetMapPathCommand.Execute(null);
                    settings.SaveCommand.Execute(null);
                };

                app.Resolve<IShowSettingsDialogCommandFactory>().Create(ownerView).Execute(null);

                Assert.Equal(25, app.ReadJson<SearchSettings>("Settings", "SearchSettings.json").MaxSearchResults);
                Assert.Equal(new[] { app.Folder("Gis3") }, app.ReadJson<GisDataSettings>("Settings", "GisDataSettings.json").GisDataPaths);
                Assert.Equal(new[] { app.Folder("Maps3") }, app.ReadJson<TargetMapSettings>("Settings", "TargetMapPaths.json").TargetMapPaths);
                Assert.All(Directory.GetFiles(app.Folder("Settings")), f => Assert.True(File.GetLastWriteTimeUtc(f).Year > 2000, f));
                // The settings dialog is the last view created and was closed by the save.
                Assert.True(app.Views.Last().IsClosed);
            }
        }
    }
}
