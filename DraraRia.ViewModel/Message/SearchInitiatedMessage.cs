/*
 * Empty message whose type alone signals that a search has started.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class SearchInitiatedMessage : MessageBase
    {
    }
}
