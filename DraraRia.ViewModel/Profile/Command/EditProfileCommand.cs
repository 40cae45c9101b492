/*
 * Opens the edit dialog for the profile chosen in the profile selector. The command is enabled
 * only when a profile other than "Default" is selected, and it re-checks this on every selection
 * change. Executing it loads the profile by name from the local repository and binds a new edit
 * view model to a new dialog. It then hides the selector and shows the dialog modally.
 */
using DraraRia.Repository.Local;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Edit;
using DraraRia.ViewModel.Profile.Select;
using DraraRia.ViewModel.View;
using System;

namespace DraraRia.ViewModel.Profile.Command
{
    public class EditProfileCommand : CommandBase, IEditProfileCommand
    {
        private readonly IEditProfileViewModelFactory editProfileViewModelFactory;
        private readonly ILocalProfileRepository localProfiles;
        private readonly IView mainView;
        private readonly ISelectProfileViewModel selectProfileViewModel;
        private readonly IView view;
        private readonly IViewFactory viewFactory;

        public EditProfileCommand(
            IViewFactory viewFactory,
            IView mainView,
            IView view,
            ISelectProfileViewModel selectProfileViewModel,
            IEditProfileViewModelFactory editProfileViewModelFactory,
            ILocalProfileRepository localProfiles)
        {
            this.viewFactory = viewFactory;
            this.mainView = mainView;
            this.view = view;
            this.selectProfileViewModel = selectProfileViewModel;
            // The subscription lasts for the command's lifetime, unlike CreateProfileCommand,
            // which removes its handler on execute.
            this.selectProfileViewModel.SelectedItemChanged += HandleSelectedProfileChanged;
            this.editProfileViewModelFactory = editProfileViewModelFactory;
            this.localProfiles = localProfiles;
        }

        public override bool CanExecute(object parameter)
        {
            // The "Default" comparison here is exact and case-sensitive, unlike the
            // case-insensitive check in CreateProfileCommand.
            return selectProfileViewModel.SelectedItem != null && selectProfileViewModel.SelectedItem.Name != "Default";
        }

        public override void Execute(object parameter)
        {
            var profile = localProfiles.GetProfile(selectProfileViewModel.SelectedItem.Name);
            var editProfileView = viewFactory.Create<IEditProfileDialog>();
            var viewModel = editProfileViewModelFactory.Create(mainView, editProfileView, view, profile);
            editProfileView.DataContext = viewModel;
            // The selector is hidden rather than closed, and it was also handed to the edit view
            // model above.
            view.Hide();
            editProfileView.ShowDialog();
        }

        private void HandleSelectedProfileChanged(object sender, EventArgs e)
        {
            RaiseCanExecuteChanged();
        }
    }
}
