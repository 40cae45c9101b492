namespace DraraRia.Repository.CommonName.Reader.TextFile
{
    /// <summary>
    /// Reads common names from the text file named in the app config.
    /// </summary>
    public interface ITextFileCommonNameDataReader : ICommonNameDataReader
    {
    }
}
