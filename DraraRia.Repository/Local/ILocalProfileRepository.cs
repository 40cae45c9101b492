/*
 * JSON repository for agency profiles: lists the profiles in a folder and loads one by name.
 */
using System.Collections.Generic;
using DraraRia.Model.AgencySettings;

namespace DraraRia.Repository.Local
{
    public interface ILocalProfileRepository : ILocalJsonRepository
    {
        IDictionary<string, string> GetAvailableProfiles(string profileFolder);
        AgencySettings GetProfile(string profileName);
    }
}
