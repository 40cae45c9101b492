/*
 * Declares a factory that builds the select-profile command for the given main view.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Profile.Select
{
    [IocFactory]
    public interface ISelectProfileCommandFactory
    {
        ISelectProfileCommand Create(IView mainView);
    }
}
