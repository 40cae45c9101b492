namespace DraraRia.ViewModel.Settings.GisData
{
    /// <summary>
    /// Adds a browsed folder to the GIS data paths.
    /// </summary>
    public interface IAddGisDataPathCommand : IGisDataPathCommandBase
    {
    }
}
