/*
 * Declares a factory that builds the command which toggles the visibility of the additional info
 * text, bound to a given additional info view model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.TargetMaps
{
    [IocFactory]
    public interface IToggleAdditionalInfoTextVisibilityCommandFactory
    {
        IToggleAdditionalInfoTextVisibilityCommand Create(IAdditionalInfoViewModel additionalInfoViewModel);
    }
}
