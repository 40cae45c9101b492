/*
 * Describes the bindable state of a new-profile dialog: the name being typed, cancel and create
 * commands, an error message with its own visibility flag, and the resulting profile settings.
 */
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Core;
using System.ComponentModel;
using System.Windows.Input;

namespace DraraRia.ViewModel.Profile.Create
{
    public interface INewProfileViewModel : IViewModel, INotifyPropertyChanged
    {
        ICommand CancelCommand { get; }

        ICommand CreateCommand { get; }

        string ErrorMessage { get; set; }

        string Name { get; set; }

        AgencySettings Profile { get; }

        bool ShowErrorMessage { get; set; }
    }
}
