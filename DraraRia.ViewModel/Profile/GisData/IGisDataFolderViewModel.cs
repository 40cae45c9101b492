/*
 * Describes a folder node in the GIS data tree that holds child nodes, reports its selected files,
 * raises property changes and exposes its path.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.GisData.TreeView;
using System.ComponentModel;

namespace DraraRia.ViewModel.Profile.GisData
{
    public interface IGisDataFolderViewModel : IViewModel, INotifyPropertyChanged, IGisDataFolderTreeViewNode, IGisDataTreeViewNode
    {
        string Path { get; }
    }
}
