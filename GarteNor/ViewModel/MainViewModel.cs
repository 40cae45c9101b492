/*
 * Builds the main window's view model in one constructor pass: child view models first, then the
 * map, then every command from its factory, each given the pieces it acts on. Several factories
 * need objects made earlier, so the order of those steps matters. Once the commands exist, it
 * subscribes to cache update messages and starts the live CAD listener, handing it the search view
 * model and its search command. Progress messages rewrite the status bar text, and the completed
 * message opens a modal dialog on the UI thread that may restart the application.
 */
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.ViewModel;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.CacheUpdate;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.LiveCad;
using DraraRia.ViewModel.Map.Infrastructure;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.Profile.Select;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.Search.Command;
using DraraRia.ViewModel.Settings;
using DraraRia.ViewModel.Shell;
using DraraRia.ViewModel.TargetMaps;
using DraraRia.ViewModel.View;

namespace GarteNor.ViewModel
{
    /// <summary>
    /// DataContext of the main view: builds the map, the search, keyboard, scale and info view
    /// models and every menu and map command, starts listening for live CAD data, and follows the
    /// background cache update in the status bar.
    /// </summary>
    public class MainViewModel : ViewModelBase, IMainViewModel
    {
        private readonly IApplicationRestarter applicationRestarter;
        private readonly ICacheUpdateCompletedDialogViewModelFactory cacheUpdateCompletedDialogViewModelFactory;
        private readonly Dispatcher dispatcher;
        private readonly ILiveCadListener liveCadListener;
        private readonly IMainView mainView;
        private readonly ITargetMapsService targetMapsService;
        private readonly IViewFactory viewFactory;
        private Esri.ArcGISRuntime.Controls.Map map;
        private string statusBarMessage = "";

        /// <summary>
        /// Runs on the UI thread (the launcher builds it there), so cache update messages sent from
        /// a worker thread are passed back to that thread's dispatcher.
        /// </summary>
        public MainViewModel(IView mainView, IApplication application, IMessenger messenger,
            IArcGisMapCreator arcGisMapCreator, IMapScaleProvider mapScaleProvider,
            ISearchViewModelFactory searchViewModelFactory, IKeyboardViewModelFactory keyboardViewModelFactory,
            IMapScaleViewModelFactory mapScaleViewModelFactory, IAdditionalInfoViewModelFactory additionalInfoViewModelFactory,
            ITargetMapsServiceFactory targetMapsServiceFactory, IShowHideLayersViewModelFactory showHideLayersViewModelFactory,
            IAboutCommandFactory aboutCommandFactory, IHelpCommandFactory helpCommandFactory,
            IExitApplicationCommandFactory exitApplicationCommandFactory, IMinimizeCommandFactory minimizeCommandFactory,
            ISettingsPickerCommandFactory settingsPickerCommandFactory, IShowHideLayersCommandFactory showHideLayersCommandFactory,
            IToggleAerialsCommandFactory toggleAerialsCommandFactory,
            IToggleShowHideLayersVisibilityCommandFactory toggleShowHideLayersVisibilityCommandFactory,
            ISelectProfileCommandFactory selectProfileCommandFactory, IShowSettingsDialogCommandFactory showSettingsDialogCommandFactory,
            IShowTargetMapListCommandFactory showTargetMapListCommandFactory,
            IToggleAdditionalInfoTextVisibilityCommandFactory toggleAdditionalInfoTextVisibilityCommandFactory,
            IOpenHyperlinkCommandFactory openHyperlinkCommandFactory, ILiveCadListenerFactory liveCadListenerFactory,
            IViewFactory viewFactory, ICacheUpdateCompletedDialogViewModelFactory cacheUpdateCompletedDialogViewModelFactory,
            IApplicationRestarter applicationRestarter)
        {
            // The cast throws InvalidCastException when the view passed in is not an IMainView;
            // commands below that take this.mainView use members of that interface, such as
            // Minimize in MinimizeCommand.
            this.mainView = (IMainView) mainView;
            this.viewFactory = viewFactory;
            this.cacheUpdateCompletedDialogViewModelFactory = cacheUpdateCompletedDialogViewModelFactory;
            this.applicationRestarter = applicationRestarter;
            dispatcher = Dispatcher.CurrentDispatcher;

            // The info view model comes first because the target maps service is built around it,
            // and the info text toggle command below acts on the same instance.
            AdditionalInfoViewModel = additionalInfoViewModelFactory.Create();
            // Kept here: the service fills the target map list and the info text on each selected
            // result for as long as the main view lives.
            targetMapsService = targetMapsServiceFactory.Create(AdditionalInfoViewModel);
            SearchViewModel = searchViewModelFactory.Create(this.mainView);
            // The keyboard view model is built from the search view model, and the scale view
            // model is built from the keyboard one, so these three lines must keep this order.
            KeyboardViewModel = keyboardViewModelFactory.Create(SearchViewModel, messenger);
            MapScaleViewModel = mapScaleViewModelFactory.Create(mapScaleProvider, messenger, KeyboardViewModel);
            // The map is created before the layer and aerial commands because both are given this
            // same Map instance; assigning it through the property raises PropertyChanged for the
            // view's binding.
            Map = arcGisMapCreator.CreateMap();
            ShowHideLayersViewModel = showHideLayersViewModelFactory.Create();

            // Commands are made once here and exposed through get-only properties, so the view
            // binds to the same instances for the life of this view model.
            AboutCommand = aboutCommandFactory.Create(this.mainView);
            HelpCommand = helpCommandFactory.Create(this.mainView);
            ExitCommand = exitApplicationCommandFactory.Create(this.mainView, application);
            MinimizeCommand = minimizeCommandFactory.Create(this.mainView);
            SettingsPickerCommand = settingsPickerCommandFactory.Create();
            ShowHideLayersCommand = showHideLayersCommandFactory.Create(ShowHideLayersViewModel, Map);
            ToggleAerialsCommand = toggleAerialsCommandFactory.Create(this.mainView, SearchViewModel, Map);
            ToggleShowHideLayersVisibilityCommand = toggleShowHideLayersVisibilityCommandFactory.Create(ShowHideLayersViewModel);
            // These take the original IView parameter rather than the cast field, but both refer
            // to the same object.
            SelectProfileCommand = selectProfileCommandFactory.Create(mainView);
            ShowSettingsCommand = showSettingsDialogCommandFactory.Create(mainView);
            ShowTargetMapListCommand = showTargetMapListCommandFactory.Create(targetMapsService, mainView);
            ToggleAdditionalInfoTextVisibilityCommand = toggleAdditionalInfoTextVisibilityCommandFactory.Create(AdditionalInfoViewModel);
            OpenHyperlinkCommand = openHyperlinkCommandFactory.Create(SearchViewModel);

            // Both handlers are registered with this instance as the messenger recipient.
            RegisterForMessages(messenger);

            // Start listens only when no other instance already holds the live CAD port.
            liveCadListener = liveCadListenerFactory.Create(SearchViewModel, SearchViewModel.InitiateSearchCommand, this.mainView);
            liveCadListener.Start();
        }

        public ICommand AboutCommand { get; }

        public IAdditionalInfoViewModel AdditionalInfoViewModel { get; }

        public ICommand ExitCommand { get; }

        public ICommand HelpCommand { get; }

        public IKeyboardViewModel KeyboardViewModel { get; }

        /// <summary>
        /// Assigning a new Map raises PropertyChanged so the view picks up the new instance, but
        /// the commands built in the constructor keep the map they were given.
        /// </summary>
        public Esri.ArcGISRuntime.Controls.Map Map
        {
            get { return map; }
            set
            {
                map = value;
                RaisePropertyChanged(() => Map);
            }
        }

        public IMapScaleViewModel MapScaleViewModel { get; }

        public ICommand MinimizeCommand { get; }

        public ICommand OpenHyperlinkCommand { get; }

        public ISearchViewModel SearchViewModel { get; }

        public ICommand SelectProfileCommand { get; }

        public ICommand SettingsPickerCommand { get; }

        public ICommand ShowHideLayersCommand { get; }

        public IShowHideLayersViewModel ShowHideLayersViewModel { get; }

        public ICommand ShowSettingsCommand { get; }

        public ICommand ShowTargetMapListCommand { get; }

        /// <summary>
        /// Starts empty and holds the text of the latest progress message; each set raises
        /// PropertyChanged for the status bar binding.
        /// </summary>
        public string StatusBarMessage
        {
            get { return statusBarMessage; }
            set
            {
                statusBarMessage = value;
                RaisePropertyChanged(() => StatusBarMessage);
            }
        }

        public ICommand ToggleAdditionalInfoTextVisibilityCommand { get; }

        public ICommand ToggleAerialsCommand { get; }

        public ICommand ToggleShowHideLayersVisibilityCommand { get; }

        /// <summary>
        /// The message content is not read. Dispatcher.Invoke is synchronous, so the sending thread
        /// waits until the modal dialog below has closed and any restart has been started.
        /// </summary>
        private void HandleCacheUpdateCompleted(CacheUpdateCompletedMessage message)
        {
            dispatcher.Invoke(ShowCacheUpdateCompletedDialog);
        }

        /// <summary>
        /// Each progress message replaces the status bar text.
        /// </summary>
        private void HandleCacheUpdateProgress(CacheUpdateProgressMessage message)
        {
            StatusBarMessage = message.Message;
        }

        private void RegisterForMessages(IMessenger messenger)
        {
            messenger.Register<CacheUpdateProgressMessage>(this, HandleCacheUpdateProgress);
            messenger.Register<CacheUpdateCompletedMessage>(this, HandleCacheUpdateCompleted);
        }

        /// <summary>
        /// The dialog's restart command sets ShouldRestart and closes it; cancel just closes it.
        /// </summary>
        private void ShowCacheUpdateCompletedDialog()
        {
            // The view model is built around this dialog instance, and it is set as DataContext
            // before ShowDialog so its commands are bound when the dialog appears.
            var dialog = viewFactory.Create<ICacheUpdateCompletedDialog>();
            var viewModel = cacheUpdateCompletedDialogViewModelFactory.Create(dialog);
            dialog.DataContext = viewModel;
            dialog.ShowDialog();

            // ShowDialog is modal, so ShouldRestart is read only after the dialog has closed; when
            // it is true, a new process is started and this application is shut down.
            if (viewModel.ShouldRestart)
            {
                applicationRestarter.Restart();
            }
        }
    }
}
