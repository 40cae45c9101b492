/*
 * Declares a factory that builds the command which shows the target map list, from a target maps
 * service and an owner view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    [IocFactory]
    public interface IShowTargetMapListCommandFactory
    {
        IShowTargetMapListCommand Create(ITargetMapsService targetMapsService, IView ownerView);
    }
}
