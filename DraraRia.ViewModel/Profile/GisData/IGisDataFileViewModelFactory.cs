/*
 * Declares a factory that builds a GIS data file view model from a single file name.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Profile.GisData.TreeView;

namespace DraraRia.ViewModel.Profile.GisData
{
    [IocFactory]
    public interface IGisDataFileViewModelFactory
    {
        IGisDataFileViewModel Create(string fileName);
    }
}
