namespace DraraRia.Repository.Settings
{
    /// <summary>
    /// Loads settings by file name from the settings folder, falling back to the embedded defaults,
    /// and saves them there.
    /// </summary>
    public interface IJsonSettingsRepository
    {
        T Load<T>(string fileName);
        void Save(object data, string fileName);
    }
}
