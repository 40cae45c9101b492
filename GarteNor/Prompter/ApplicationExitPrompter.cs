using System.Windows;
using DraraRia.Common;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel.Prompter;

namespace GarteNor.Prompter
{
    /// <summary>
    /// Asks "Are you sure you want to exit?" with Yes and No; only Yes confirms.
    /// </summary>
    public class ApplicationExitPrompter : IApplicationExitPrompter
    {
        private readonly IMessageBox messageBox;

        public ApplicationExitPrompter(IMessageBox messageBox)
        {
            this.messageBox = messageBox;
        }

        public bool PromptForExit()
        {
            return messageBox.Show(Constants.Application.ConfirmExitMessage, Constants.Application.ConfirmExitCaption,
                       MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }
    }
}
