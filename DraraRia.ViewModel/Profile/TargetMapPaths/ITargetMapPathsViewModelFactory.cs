/*
 * Declares a factory that builds the target map paths view model for a given profile.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    [IocFactory]
    public interface ITargetMapPathsViewModelFactory
    {
        ITargetMapPathsViewModel Create(AgencySettings profile);
    }
}
