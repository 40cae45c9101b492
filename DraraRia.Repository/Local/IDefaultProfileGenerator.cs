/*
 * Contract for building the fallback profile used when no saved profile loads.
 */
using DraraRia.Model.AgencySettings;

namespace DraraRia.Repository.Local
{
    public interface IDefaultProfileGenerator
    {
        AgencySettings GenerateDefaultProfile();
    }
}
