/*
 * Base for the view model commands: each is executable unless CanExecute is overridden, and
 * subclasses call RaiseCanExecuteChanged so bound controls query CanExecute again.
 */
using System;
using System.Windows.Input;

namespace DraraRia.ViewModel.Command.Core
{
    public abstract class CommandBase : ICommand, ICommandBase
    {
        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            // Copying the delegate first keeps a handler removed on another thread, between the
            // null check and the call, from causing a NullReferenceException.
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected void ClearCanExecute()
        {
            CanExecuteChanged = null;
        }
    }
}
