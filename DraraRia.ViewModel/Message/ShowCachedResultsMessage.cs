/*
 * Empty message whose type alone requests that cached results be shown.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class ShowCachedResultsMessage : MessageBase
    {
    }
}
