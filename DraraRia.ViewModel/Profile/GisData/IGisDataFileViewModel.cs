using DraraRia.ViewModel.Profile.GisData.TreeView;

namespace DraraRia.ViewModel.Profile.GisData
{
    /// <summary>
    /// A geodatabase file node in the GIS data tree.
    /// </summary>
    public interface IGisDataFileViewModel : IGisDataFileTreeViewNode
    {
    }
}
