/*
 * Factory contract with the IocFactory attribute, building an IExitApplicationCommand from an
 * IMainView and an IApplication.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface IExitApplicationCommandFactory
    {
        IExitApplicationCommand Create(IMainView mainView, IApplication application);
    }
}
