/*
 * IocFactory-marked factory creating a closer bound to a target view.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Core
{
  [IocFactory]
  public interface IViewCloserFactory
  {
    IViewCloser Create(IView target);
  }
}
