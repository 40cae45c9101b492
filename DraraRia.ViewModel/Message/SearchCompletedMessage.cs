/*
 * Empty message whose type alone signals that a search has completed.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class SearchCompletedMessage : MessageBase
    {
    }
}
