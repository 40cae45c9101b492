/*
 * Declares the common base of every GIS data tree node, which exposes only a header text.
 */
namespace DraraRia.ViewModel.Profile.GisData.TreeView
{
    public interface IGisDataTreeViewNode
    {
        string Header { get; }
    }
}
