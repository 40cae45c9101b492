/*
 * Declares the save operation that each settings section implements.
 */
namespace DraraRia.ViewModel.Settings
{
    public interface ISettings
    {
        void Save();
    }
}
