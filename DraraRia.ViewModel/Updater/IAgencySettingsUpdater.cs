/*
 * Declares an update of the agency settings that returns a task to await.
 */
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater
{
    public interface IAgencySettingsUpdater
    {
        Task UpdateAgencySettingsAsync();
    }
}
