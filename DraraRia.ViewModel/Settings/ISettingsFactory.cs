/*
 * Declares a generic factory that builds a settings view model of one type from a settings object
 * of another type.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Settings
{
    [IocFactory]
    public interface ISettingsFactory
    {
        TViewModel Create<TViewModel, TSettings>(TSettings settings) where TViewModel : ISettings;
    }
}
