/*
 * Opens the new-profile dialog. It creates the dialog through the view factory and builds its view
 * model with the dialog, the profile selector and the main view. It then binds the two, hides the
 * selector, and shows the dialog modally. CanExecute is not overridden here, so enabling is left
 * to CommandBase.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Profile.Create
{
    public class ShowNewProfileDialogCommand : CommandBase, IShowNewProfileDialogCommand
    {
        private readonly IView mainView;
        private readonly INewProfileViewModelFactory newProfileViewModelFactory;
        private readonly IView selectProfileView;
        private readonly IViewFactory viewFactory;

        public ShowNewProfileDialogCommand(
            IView selectProfileView,
            IView mainView,
            INewProfileViewModelFactory newProfileViewModelFactory,
            IViewFactory viewFactory)
        {
            this.selectProfileView = selectProfileView;
            this.mainView = mainView;
            this.newProfileViewModelFactory = newProfileViewModelFactory;
            this.viewFactory = viewFactory;
        }

        public override void Execute(object parameter)
        {
            var newProfileView = viewFactory.Create<ICreateProfileDialog>();
            var profileViewModel = newProfileViewModelFactory.Create(
                newProfileView,
                selectProfileView,
                mainView);

            // The DataContext is set before ShowDialog so the bindings are in place when the
            // dialog appears.
            newProfileView.DataContext = profileViewModel;
            selectProfileView.Hide();
            newProfileView.ShowDialog();
        }
    }
}
