/*
 * JSON repository that also loads the shared common settings file.
 */
using DraraRia.Model.Settings;

namespace DraraRia.Repository.Local
{
    public interface ILocalCommonSettingsRepository : ILocalJsonRepository
    {
        CommonSettings GetCommonSettings();
    }
}
