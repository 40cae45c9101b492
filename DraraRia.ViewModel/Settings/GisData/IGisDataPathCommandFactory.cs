/*
 * Declares a generic factory that builds any GIS data path command type and binds it to a GIS data
 * settings view model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Settings.GisData
{
    [IocFactory]
    public interface IGisDataPathCommandFactory
    {
        T Create<T>(IGisDataSettingsViewModel gisDataSettingsViewModel) where T : IGisDataPathCommandBase;
    }
}
