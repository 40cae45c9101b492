/*
 * Factory contract with the IocFactory attribute, building an IMinimizeCommand for an IMainView.
 */
using DraraRia.Model.CustomAttributes;
using GarteNor.Views;
using DraraRia.ViewModel;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface IMinimizeCommandFactory
    {
        IMinimizeCommand Create(IMainView mainView);
    }
}
