/*
 * Empty message whose type alone signals a request to close the search results; it carries no
 * data.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class CloseSearchResultsMessage : MessageBase
    {
    }
}
