/*
 * View model for the dialog shown after a cache update, offering to cancel or restart;
 * ShouldRestart records the choice.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using DraraRia.ViewModel.CacheUpdate.Command;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.CacheUpdate
{
    public class CacheUpdateCompletedDialogViewModel : ViewModelBase, ICacheUpdateCompletedDialogViewModel
    {
        public CacheUpdateCompletedDialogViewModel(ICloseViewCommandFactory closeViewCommandFactory,
            IViewCloserFactory viewCloserFactory,
            ITriggerRestartCommandFactory triggerRestartCommandFactory, IView view)
        {
            // One closer serves both commands, so either button closes the same view.
            // ShouldRestart starts false, and RestartCommand sets it to true before closing.
            var viewCloser = viewCloserFactory.Create(view);
            CancelCommand = closeViewCommandFactory.Create(viewCloser);
            RestartCommand = triggerRestartCommandFactory.Create(viewCloser, this);
        }

        public ICommand CancelCommand { get; }
        public ICommand RestartCommand { get; }
        public bool ShouldRestart { get; set; }
    }
}
