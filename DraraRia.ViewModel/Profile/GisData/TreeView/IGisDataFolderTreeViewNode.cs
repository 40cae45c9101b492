/*
 * Describes a folder node in the GIS data tree that holds child nodes and can list the files
 * selected beneath it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraraRia.ViewModel.Profile.GisData.TreeView
{
    public interface IGisDataFolderTreeViewNode : IGisDataTreeViewNode
    {
        ObservableCollection<IGisDataTreeViewNode> Children { get; }

        IEnumerable<string> GetSelectedFiles();
    }
}
