/*
 * Declares a bindable collection of GIS data path strings to choose from.
 */
using System.Collections.ObjectModel;

namespace DraraRia.ViewModel.Settings.GisData
{
    public interface IGisDataPathList
    {
        ObservableCollection<string> AvailableGisDataPaths { get; }
    }
}
