namespace DraraRia.ViewModel.Settings.GisData
{
    /// <summary>
    /// Removes the selected GIS data path.
    /// </summary>
    public interface IDeleteGisDataPathCommand : IGisDataPathCommandBase
    {
    }
}
