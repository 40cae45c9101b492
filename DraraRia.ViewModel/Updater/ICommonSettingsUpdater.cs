/*
 * Declares an update of the common settings that returns a task to await.
 */
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater
{
    public interface ICommonSettingsUpdater
    {
        Task UpdateCommonSettingsAsync();
    }
}
