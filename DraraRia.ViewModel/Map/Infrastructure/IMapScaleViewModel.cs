/*
 * Map scale view model: zoom, zoom-to-scale and recenter commands with a settable zoom level, plus
 * the CenterPoint it inherits from IMapCenter.
 */
using System.Windows.Input;

namespace DraraRia.ViewModel.Map.Infrastructure
{
  public interface IMapScaleViewModel : IMapCenter
  {
    ICommand ZoomInCommand { get; }
    double ZoomLevel { get; set; }
    ICommand ZoomOutCommand { get; }
    ICommand ZoomToScaleCommand { get; }
    ICommand RecenterMapCommand { get; }
  }
}
