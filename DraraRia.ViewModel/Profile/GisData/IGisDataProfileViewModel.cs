/*
 * Describes the GIS data part of a profile: a bindable collection of tree nodes to choose from,
 * and the selected GIS data file names as an array.
 */
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.GisData.TreeView;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DraraRia.ViewModel.Profile.GisData
{
    public interface IGisDataProfileViewModel : IViewModel, INotifyPropertyChanged
    {
        ObservableCollection<IGisDataTreeViewNode> AvailableItems { get; }

        string[] SelectedGisDataFiles { get; }
    }
}
