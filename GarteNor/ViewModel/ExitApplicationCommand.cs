/*
 * Ends the application either when the command runs or when the main view starts closing, asking
 * the user first when required. The exit itself goes through IApplication.Shutdown.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.Application;
using DraraRia.ViewModel.Prompter;
using DraraRia.ViewModel.View;
using System.ComponentModel;

namespace GarteNor.ViewModel
{
    public class ExitApplicationCommand : GenericCommandBase<bool>, IExitApplicationCommand
    {
        private readonly IApplication application;
        private readonly IApplicationExitPrompter exitPrompter;
        private readonly IView mainView;

        public ExitApplicationCommand(
            IMainView mainView,
            IApplicationExitPrompter exitPrompter,
            IApplication application)
        {
            this.mainView = mainView;
            this.exitPrompter = exitPrompter;
            this.application = application;
            // Subscribing here means closing the main window also goes through the exit prompt.
            HookEvents();
        }

        protected override void ExecuteInternal(bool parameter)
        {
            // Once removed, later Closing events no longer call ExitApplication.
            mainView.Closing -= HandleMainViewClosing;
            ExitApplication(parameter);
        }

        /// <summary>
        /// Returns true after requesting shutdown. It returns false when the prompt was shown and
        /// declined, leaving the app running.
        /// </summary>
        private bool ExitApplication(bool shouldPrompt)
        {
            var shouldExit = true;
            if (shouldPrompt)
            {
                shouldExit = PromptForExit();
            }

            if (!shouldExit)
            {
                return false;
            }
            application.Shutdown();
            return true;
        }

        private void HandleMainViewClosing(object sender, CancelEventArgs e)
        {
            var exited = ExitApplication(true);
            // A declined prompt cancels the close, so the main window stays open.
            e.Cancel = !exited;
        }

        private void HookEvents()
        {
            mainView.Closing += HandleMainViewClosing;
        }

        private bool PromptForExit()
        {
            return exitPrompter.PromptForExit();
        }
    }
}
