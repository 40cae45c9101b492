/*
 * Flips AdditionalInfoTextVisible on the additional-info view model each time it runs and ignores
 * the execute parameter.
 */
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    public class ToggleAdditionalInfoTextVisibilityCommand : CommandBase, IToggleAdditionalInfoTextVisibilityCommand
    {
        private readonly IAdditionalInfoViewModel additionalInfoViewModel;

        public ToggleAdditionalInfoTextVisibilityCommand(IAdditionalInfoViewModel additionalInfoViewModel)
        {
            this.additionalInfoViewModel = additionalInfoViewModel;
        }

        public override void Execute(object parameter)
        {
            this.additionalInfoViewModel.AdditionalInfoTextVisible = !this.additionalInfoViewModel.AdditionalInfoTextVisible;
        }
    }
}
