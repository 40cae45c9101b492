/*
 * Each call passes straight to the static System.Windows.MessageBox, so view models can show
 * dialogs through IMessageBox; only the three-argument overload returns the user's choice, such as
 * Yes or No.
 */
using System.Windows;
using DraraRia.ViewModel.FrameworkWrappers;

namespace GarteNor.FrameworkWrappers
{
    /// <summary>
    /// Shows System.Windows.MessageBox dialogs.
    /// </summary>
    public class MessageBoxImpl : IMessageBox
    {
        public void Show(string message)
        {
            MessageBox.Show(message);
        }

        public void Show(string message, string caption)
        {
            MessageBox.Show(message, caption);
        }

        public MessageBoxResult Show(string message, string caption, MessageBoxButton messageBoxButton)
        {
            return MessageBox.Show(message, caption, messageBoxButton);
        }
    }
}
