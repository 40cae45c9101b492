namespace DraraRia.ViewModel.Settings.GisData
{
    /// <summary>
    /// Replaces the selected GIS data path with a browsed folder.
    /// </summary>
    public interface IEditGisDataPathCommand : IGisDataPathCommandBase
    {
    }
}
