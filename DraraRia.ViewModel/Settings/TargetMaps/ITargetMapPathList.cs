/*
 * Declares a bindable collection of target map path strings.
 */
using System.Collections.ObjectModel;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public interface ITargetMapPathList
    {
        ObservableCollection<string> TargetMapPaths { get; }
    }
}
