/*
 * Contract for deserializing a named resource into type T.
 */
namespace DraraRia.Repository.Resource
{
    public interface IResourceJsonRepository
    {
        T Load<T>(string resourceName);
    }
}
