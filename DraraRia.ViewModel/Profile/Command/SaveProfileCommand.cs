/*
 * Saves the edited profile. It closes the profile selector and the edit dialog, copies the chosen
 * map paths and GIS data files from the edit view model into the settings object, and then calls
 * Save on the view model.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Edit;

namespace DraraRia.ViewModel.Profile.Command
{
    public class SaveProfileCommand : CommandBase, ISaveProfileCommand
    {
        private readonly AgencySettings agencySettings;
        private readonly IView editProfileView;
        private readonly IEditProfileViewModel editProfileViewModel;
        private readonly IView selectProfileView;

        public SaveProfileCommand(
            IView selectProfileView,
            IView editProfileView,
            IEditProfileViewModel editProfileViewModel,
            AgencySettings agencySettings)
        {
            this.selectProfileView = selectProfileView;
            this.editProfileView = editProfileView;
            this.editProfileViewModel = editProfileViewModel;
            this.agencySettings = agencySettings;
        }

        public override void Execute(object parameter)
        {
            selectProfileView.Close();
            editProfileView.Close();
            // The settings object is the one passed in, so these assignments change it for every
            // holder of the same instance.
            agencySettings.TargetMapPaths = editProfileViewModel.TargetMapPathsViewModel.SelectedMapPaths;
            agencySettings.GisDataFiles = editProfileViewModel.GisDataProfile.SelectedGisDataFiles;
            editProfileViewModel.Save();
        }
    }
}
