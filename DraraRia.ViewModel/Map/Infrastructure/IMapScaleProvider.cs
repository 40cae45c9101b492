/*
 * Scale holder with a settable current scale; its attribute names MapScaleProvider as the
 * implementing type.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  [IocSingleton(ImplementingType = typeof(MapScaleProvider))]
  public interface IMapScaleProvider
  {
    double CurrentScale { get; set; }
  }
}
