/*
 * IocFactory-marked factory building a recenter command for a map center.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Map.Infrastructure;

namespace DraraRia.ViewModel.Map.Command
{
  [IocFactory]
  public interface IRecenterMapCommandFactory
  {
    IRecenterMapCommand Create(IMapCenter mapCenter);
  }
}
