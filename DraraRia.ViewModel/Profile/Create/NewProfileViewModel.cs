/*
 * View model for the new-profile dialog. It owns a fresh AgencySettings and exposes its Name for
 * binding. It builds the create command through a factory, passing itself and both dialogs. It
 * also builds a cancel command that closes this dialog and reopens the profile selector modally.
 * ErrorMessage and ShowErrorMessage are plain notifying properties.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using DraraRia.Model.AgencySettings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Profile.Command;
using System.Windows.Input;

namespace DraraRia.ViewModel.Profile.Create
{
    public class NewProfileViewModel : ViewModelBase, INewProfileViewModel
    {
        private readonly IView newProfileView;
        private readonly IView selectProfileView;
        private string errorMessage;
        private bool showErrorPanel;

        public NewProfileViewModel(
            IView newProfileView,
            IView selectProfileView,
            IView mainView,
            ICreateProfileCommandFactory createProfileCommandFactory)
        {
            this.newProfileView = newProfileView;
            this.selectProfileView = selectProfileView;
            Profile = new AgencySettings();
            CreateCommand = createProfileCommandFactory.Create(
                this,
                newProfileView,
                selectProfileView,
                mainView);

            CreateDependenciesThatShouldBeInjected();
        }

        public ICommand CancelCommand { get; private set; }

        public ICommand CreateCommand { get; }

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public string Name
        {
            get => Profile.Name;
            set
            {
                Profile.Name = value;
                // Raising PropertyChanged for "Name" is the signal CreateProfileCommand listens
                // for to re-evaluate its enabled state.
                RaisePropertyChanged(() => Name);
            }
        }

        public AgencySettings Profile { get; }

        public bool ShowErrorMessage
        {
            get => showErrorPanel;
            set
            {
                showErrorPanel = value;
                RaisePropertyChanged(() => ShowErrorMessage);
            }
        }

        private void Cancel()
        {
            newProfileView.Close();
            // The selector is shown modally again, after ShowNewProfileDialogCommand hid it to
            // open this dialog.
            selectProfileView.ShowDialog();
        }

        private void CreateDependenciesThatShouldBeInjected()
        {
            CancelCommand = new RelayCommand(Cancel);
        }
    }
}
