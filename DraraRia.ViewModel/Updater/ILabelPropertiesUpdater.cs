/*
 * Declares an update of the label properties that returns a task to await.
 */
using System.Threading.Tasks;

namespace DraraRia.ViewModel.Updater
{
    public interface ILabelPropertiesUpdater
    {
        Task UpdateLabelPropertiesAsync();
    }
}
