/*
 * IocFactory-marked generic factory creating any IPagedResultsCommand type bound to paged results.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Command.PagedResults
{
  [IocFactory]
  public interface IPagedResultsCommandFactory
  {
    T Create<T>(IPagedResults pagedResults) where T : IPagedResultsCommand;
  }
}
