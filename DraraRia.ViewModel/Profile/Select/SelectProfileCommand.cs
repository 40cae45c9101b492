/*
 * Opens the profile selection dialog over the main view. Each run makes a new dialog through the
 * view factory and builds its view model with both the dialog and the main view. It binds that
 * view model as DataContext, then shows the dialog modally.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.Profile.Select
{
    public class SelectProfileCommand : CommandBase, ISelectProfileCommand
    {
        private readonly IView mainView;
        private readonly ISelectProfileViewModelFactory selectProfileViewModelFactory;
        private readonly IViewFactory viewFactory;

        public SelectProfileCommand(IView mainView, ISelectProfileViewModelFactory selectProfileViewModelFactory,
                                    IViewFactory viewFactory)
        {
            this.mainView = mainView;
            this.selectProfileViewModelFactory = selectProfileViewModelFactory;
            this.viewFactory = viewFactory;
        }

        public override void Execute(object parameter)
        {
            var view = viewFactory.Create<ISelectProfileDialog>();
            var viewModel = selectProfileViewModelFactory.Create(view, mainView);
            // DataContext is set before ShowDialog so that bindings already resolve when the
            // dialog appears.
            view.DataContext = viewModel;
            view.ShowDialog();
        }
    }
}
