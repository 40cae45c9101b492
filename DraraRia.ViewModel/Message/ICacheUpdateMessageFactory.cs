/*
 * IocFactory-marked factory for cache-update progress messages, built from total and completed
 * file counts, and completion messages.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Message
{
  [IocFactory]
  public interface ICacheUpdateMessageFactory
  {
    CacheUpdateProgressMessage CreateProgressMessage(int totalFiles, int completedFiles);
    CacheUpdateCompletedMessage CreateCompletedMessage();
  }
}
