/*
 * Factory contract with the IocFactory attribute, building an ISettingsPickerCommand with no
 * arguments.
 */
using DraraRia.Model.CustomAttributes;
using GarteNor.Views;
using DraraRia.ViewModel;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    [IocFactory]
    public interface ISettingsPickerCommandFactory
    {
        ISettingsPickerCommand Create();
    }
}
