/*
 * Declares a factory that builds a target map path list item for one path.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    [IocFactory]
    public interface ITargetMapPathListItemViewModelFactory
    {
        ITargetMapPathListItemViewModel Create(string path);
    }
}
