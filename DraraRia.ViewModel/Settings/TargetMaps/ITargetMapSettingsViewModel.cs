/*
 * Describes the target map settings section, which can be saved and holds the path list from its
 * base contract, a selected path, and commands to add, edit or delete paths. Because it extends
 * the path list contract, it can itself be passed to the add command factory.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Settings.TargetMaps
{
    public interface ITargetMapSettingsViewModel : ITargetMapPathList, ISettings, IViewModel, INotifyPropertyChanged
    {
        ICommand AddTargetMapPathCommand { get; }

        ICommand DeleteTargetMapPathCommand { get; }

        ICommand EditTargetMapPathCommand { get; }

        string SelectedPath { get; set; }
    }
}
