/*
 * Declares a factory that builds the GIS data view model for a given profile.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Profile.GisData
{
    [IocFactory]
    public interface IGisDataProfileViewModelFactory
    {
        IGisDataProfileViewModel Create(AgencySettings profile);
    }
}
