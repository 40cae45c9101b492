/*
 * Describes the target map paths section of a profile: a bindable list of path items, a command
 * that adds a path, and the selected paths as a string array.
 */
using DraraRia.ViewModel.Core;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Profile.TargetMapPaths
{
    public interface ITargetMapPathsViewModel : IViewModel, INotifyPropertyChanged
    {
        ICommand AddTargetMapPathCommand { get; }

        string[] SelectedMapPaths { get; }

        ObservableCollection<ITargetMapPathListItemViewModel> TargetMapPaths { get; }
    }
}
