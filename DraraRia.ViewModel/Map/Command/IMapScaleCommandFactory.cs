/*
 * IocFactory-marked factory for the zoom-in, zoom-out and zoom-to-scale commands; each of the
 * three takes the same map scale provider and on-screen keyboard flag.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Infrastructure;

namespace DraraRia.ViewModel.Map.Command
{
  [IocFactory]
  public interface IMapScaleCommandFactory
  {
    IZoomInCommand CreateZoomInCommand(IMapScaleProvider mapScaleProvider, IShowOnScreenKeyboard showOnScreenKeyboard);
    IZoomOutCommand CreateZoomOutCommand(IMapScaleProvider mapScaleProvider, IShowOnScreenKeyboard showOnScreenKeyboard);
    IZoomToScaleCommand CreateZoomToScaleCommand(IMapScaleProvider mapScaleProvider, IShowOnScreenKeyboard showOnScreenKeyboard);
  }
}
