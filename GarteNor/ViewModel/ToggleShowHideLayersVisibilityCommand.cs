/*
 * Each run flips the panel flag on the shared ShowHideLayersViewModel, so a closed panel opens and
 * an open one closes; the parameter is ignored.
 */
using DraraRia.ViewModel;
using DraraRia.ViewModel.Command.Core;

namespace GarteNor.ViewModel
{
    public class ToggleShowHideLayersVisibilityCommand : CommandBase, IToggleShowHideLayersVisibilityCommand
    {
        private readonly IShowHideLayersViewModel showHideLayersViewModel;

        public ToggleShowHideLayersVisibilityCommand(IShowHideLayersViewModel showHideLayersViewModel)
        {
            this.showHideLayersViewModel = showHideLayersViewModel;
        }

        public override void Execute(object parameter)
        {
            // The new value goes through the setter, which raises PropertyChanged for the view.
            showHideLayersViewModel.ShowHideLayersStackPanelVisible = !showHideLayersViewModel.ShowHideLayersStackPanelVisible;
        }
    }
}
