/*
 * Declares a factory that builds a GIS data folder view model for a path, together with the
 * profile it belongs to.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Profile.GisData.TreeView;

namespace DraraRia.ViewModel.Profile.GisData
{
    [IocFactory]
    public interface IGisDataFolderViewModelFactory
    {
        IGisDataFolderViewModel Create(string path, AgencySettings profile);
    }
}
