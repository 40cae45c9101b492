/*
 * Declares a factory that builds the target maps service around the additional info view model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.TargetMaps
{
    [IocFactory]
    public interface ITargetMapsServiceFactory
    {
        ITargetMapsService Create(IAdditionalInfoViewModel additionalInfoViewModel);
    }
}
