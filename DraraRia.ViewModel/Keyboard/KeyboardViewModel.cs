/*
 * View model for the on-screen keyboard, which edits and submits the search query. The search and
 * clear commands reuse the search view model's own command instances. The backspace and keystroke
 * commands are built against that view model, and the visibility command against this one.
 * Messenger messages decide visibility: a started search or a chosen result hides the keyboard,
 * and a show request brings it back.
 */
using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.ViewModel.Message;
using DraraRia.ViewModel.Search;

namespace DraraRia.ViewModel.Keyboard
{
    public class KeyboardViewModel : ViewModelBase, IKeyboardViewModel
    {
        private readonly IMessenger messenger;
        /// <summary>
        /// The keyboard starts visible and stays so until a message or the visibility command hides
        /// it.
        /// </summary>
        private bool showOnScreenKeyboard = true;

        public KeyboardViewModel(ISearchViewModel searchViewModel, IMessenger messenger,
            Backspace.IBackspaceCommandFactory backspaceCommandFactory,
            EnterKeystroke.IEnterKeystrokeCommandFactory enterKeystrokeCommandFactory,
            SetKeyboardVisibility.ISetKeyboardVisibilityCommandFactory setKeyboardVisibilityCommandFactory)
        {
            this.messenger = messenger;

            InitiateSearchCommand = searchViewModel.InitiateSearchCommand;
            ClearSearchQueryCommand = searchViewModel.ClearSearchQueryCommand;
            BackspaceCommand = backspaceCommandFactory.Create(searchViewModel);
            EnterKeystrokeCommand = enterKeystrokeCommandFactory.Create(searchViewModel);
            SetKeyboardVisibilityCommand = setKeyboardVisibilityCommandFactory.Create(this);
            RegisterForMessages();
        }

        public Backspace.IBackspaceCommand BackspaceCommand { get; }
        public System.Windows.Input.ICommand ClearSearchQueryCommand { get; }
        public EnterKeystroke.IEnterKeystrokeCommand EnterKeystrokeCommand { get; }
        public System.Windows.Input.ICommand InitiateSearchCommand { get; }
        public SetKeyboardVisibility.ISetKeyboardVisibilityCommand SetKeyboardVisibilityCommand { get; }

        public bool ShowOnScreenKeyboard
        {
            get { return showOnScreenKeyboard; }
            set
            {
                // PropertyChanged is raised on every set, even when the value does not change, so
                // repeated hide messages each notify the view.
                showOnScreenKeyboard = value;
                RaisePropertyChanged(() => ShowOnScreenKeyboard);
            }
        }

        private void HandleSearchInitiated(SearchInitiatedMessage obj)
        {
            ShowOnScreenKeyboard = false;
        }

        private void HandleSearchResultSelected(SearchResultSelectedMessage obj)
        {
            ShowOnScreenKeyboard = false;
        }

        private void HandleShowOnScreenKeyboard(ShowOnScreenKeyboardMessage obj)
        {
            ShowOnScreenKeyboard = true;
        }

        private void RegisterForMessages()
        {
            // Each registration uses this instance as the recipient, so all three handlers are
            // tied to this view model.
            messenger.Register<SearchResultSelectedMessage>(this, HandleSearchResultSelected);
            messenger.Register<SearchInitiatedMessage>(this, HandleSearchInitiated);
            messenger.Register<ShowOnScreenKeyboardMessage>(this, HandleShowOnScreenKeyboard);
        }
    }
}
