/*
 * Declares a factory that builds a close-view command around the given view closer.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    [IocFactory]
    public interface ICloseViewCommandFactory
    {
        ICloseViewCommand Create(IViewCloser viewCloser);
    }
}
