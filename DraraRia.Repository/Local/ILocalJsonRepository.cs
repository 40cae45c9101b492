/*
 * Loading and saving of objects as JSON files by path.
 */
namespace DraraRia.Repository.Local
{
    public interface ILocalJsonRepository
    {
        T Load<T>(string fileName);
        void Save(object data, string fileName);
    }
}
