/*
 * Declares a factory that builds the show-target-map command around a view closer.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.TargetMaps
{
    [IocFactory]
    public interface IShowTargetMapCommandFactory
    {
        IShowTargetMapCommand Create(IViewCloser closer);
    }
}
