/*
 * Sets the on-screen keyboard's visibility to the boolean passed as the command parameter.
 */
using DraraRia.ViewModel.Command.Core;

namespace DraraRia.ViewModel.Keyboard.SetKeyboardVisibility
{
    public class SetKeyboardVisibilityCommand : GenericCommandBase<bool>, ISetKeyboardVisibilityCommand
    {
        private readonly IShowOnScreenKeyboard showOnScreenKeyboard;

        public SetKeyboardVisibilityCommand(IShowOnScreenKeyboard showOnScreenKeyboard)
        {
            this.showOnScreenKeyboard = showOnScreenKeyboard;
        }

        protected override void ExecuteInternal(bool parameter)
        {
            // A null parameter arrives as false through GenericCommandBase; a non-bool value, such
            // as a string, throws on the cast.
            showOnScreenKeyboard.ShowOnScreenKeyboard = parameter;
        }
    }
}
