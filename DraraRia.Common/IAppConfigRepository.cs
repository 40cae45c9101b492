/*
 * Key-value access to configuration strings; RuntimeSettings reads its settings through GetValue.
 */
namespace DraraRia.Common
{
    public interface IAppConfigRepository
    {
        void AddOrUpdate(string key, string value);
        string GetValue(string key);
    }
}
