/*
 * Empty message whose type alone requests that the on-screen keyboard be shown.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class ShowOnScreenKeyboardMessage : MessageBase
    {
    }
}
