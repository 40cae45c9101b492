/*
 * Describes a file leaf in the GIS data tree, with its name and a selection flag.
 */
namespace DraraRia.ViewModel.Profile.GisData.TreeView
{
    public interface IGisDataFileTreeViewNode : IGisDataTreeViewNode
    {
        string FileName { get; set; }

        bool IsSelected { get; set; }
    }
}
