/*
 * Describes the GIS data path settings section, which can be saved and holds the path list from
 * its base contract, a selected path with its own change event, and commands to add, edit or
 * delete paths.
 */
using DraraRia.ViewModel.Core;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Settings.GisData
{
    public interface IGisDataSettingsViewModel : IViewModel, INotifyPropertyChanged, ISettings, IGisDataPathList
    {
        event PropertyChangedEventHandler SelectedPathChanged;

        ICommand AddGisDataPathCommand { get; }

        ICommand DeleteGisDataPathCommand { get; }

        ICommand EditGisDataPathCommand { get; }

        string SelectedPath { get; set; }
    }
}
