/*
 * Empty message whose type alone signals that a cache update has finished; it carries no data.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class CacheUpdateCompletedMessage : MessageBase
    {
    }
}
