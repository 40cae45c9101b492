/*
 * Creates a new profile from the new-profile dialog. The command is enabled only when the entered
 * name is non-empty, has no invalid file-name characters, and is not "Default" in any letter case.
 * It re-evaluates this whenever the view model's Name changes. Executing it closes the create
 * dialog, hides the profile selector, and opens a modal edit dialog bound to a view model for the
 * new profile.
 */
using DraraRia.Common.FrameworkWrappers;
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Create;
using DraraRia.ViewModel.Profile.Edit;
using DraraRia.ViewModel.View;
using System;
using System.ComponentModel;

namespace DraraRia.ViewModel.Profile.Command
{
    public class CreateProfileCommand : CommandBase, ICreateProfileCommand
    {
        private readonly IView createProfileView;
        private readonly IEditProfileViewModelFactory editProfileViewModelFactory;
        private readonly IView mainView;
        private readonly IPath path;
        private readonly INewProfileViewModel profileViewModel;
        private readonly IView selectProfileView;
        private readonly IViewFactory viewFactory;

        public CreateProfileCommand(
            INewProfileViewModel profileViewModel,
            IView createProfileView,
            IView selectProfileView,
            IView mainView,
            IEditProfileViewModelFactory editProfileViewModelFactory,
            IViewFactory viewFactory,
            IPath path)
        {
            this.profileViewModel = profileViewModel;
            this.createProfileView = createProfileView;
            this.selectProfileView = selectProfileView;
            // This subscription lets the command refresh its enabled state as Name changes;
            // Execute removes it again.
            this.profileViewModel.PropertyChanged += HandleProfileNameChanged;
            this.mainView = mainView;

            this.editProfileViewModelFactory = editProfileViewModelFactory;
            this.viewFactory = viewFactory;
            this.path = path;
        }

        public override bool CanExecute(object parameter)
        {
            // NameHasContent runs first, so the short-circuit keeps a null name away from
            // IndexOfAny in NameIsValid.
            return NameHasContent() && NameIsValid();
        }

        public override void Execute(object parameter)
        {
            createProfileView.Close();
            selectProfileView.Hide();
            var editProfileView = viewFactory.Create<IEditProfileDialog>();
            var editProfileViewModel = editProfileViewModelFactory.Create(
                mainView,
                editProfileView,
                selectProfileView,
                profileViewModel.Profile);

            // The handler is removed before the edit dialog is shown, so later Name changes no
            // longer raise CanExecuteChanged.
            profileViewModel.PropertyChanged -= HandleProfileNameChanged;
            editProfileView.DataContext = editProfileViewModel;
            editProfileView.ShowDialog();
        }

        private void HandleProfileNameChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                RaiseCanExecuteChanged();
            }
        }

        private bool NameHasContent()
        {
            return !String.IsNullOrEmpty(profileViewModel.Name);
        }

        private bool NameIsValid()
        {
            // The name must also work as a file name, and "default", "DEFAULT" and similar
            // spellings are rejected under the current culture's case rules.
            return profileViewModel.Name.IndexOfAny(path.GetInvalidFileNameChars()) < 0 &&
                !String.Equals(profileViewModel.Name, "Default", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
