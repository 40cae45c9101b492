/*
 * Describes the main window's view model. It holds the Esri map control, child view models for
 * search, the keyboard, map scale and additional info, and a settable status bar message. It also
 * holds commands for about, help, exit, profile selection, settings, the target map list, toggling
 * the additional info text, and opening hyperlinks.
 */
using Esri.ArcGISRuntime.Controls;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Infrastructure;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.TargetMaps;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Shell
{
    public interface IMainViewModel : IViewModel, INotifyPropertyChanged
    {
        ICommand AboutCommand { get; }

        IAdditionalInfoViewModel AdditionalInfoViewModel { get; }

        ICommand ExitCommand { get; }

        IKeyboardViewModel KeyboardViewModel { get; }

        Esri.ArcGISRuntime.Controls.Map Map { get; set; }

        IMapScaleViewModel MapScaleViewModel { get; }

        ICommand HelpCommand { get; }

        ISearchViewModel SearchViewModel { get; }

        ICommand SelectProfileCommand { get; }

        ICommand ShowSettingsCommand { get; }

        ICommand ShowTargetMapListCommand { get; }

        ICommand ToggleAdditionalInfoTextVisibilityCommand { get; }

        string StatusBarMessage { get; set; }

        ICommand OpenHyperlinkCommand { get; }
    }
}
