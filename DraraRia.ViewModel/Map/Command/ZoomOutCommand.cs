/*
 * Zoom-out command that doubles the map scale provider's current scale and passes the result to
 * the zoom-to-scale logic in its base class.
 */
using DraraRia.Common;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Infrastructure;
using System;

namespace DraraRia.ViewModel.Map.Command
{
    public class ZoomOutCommand : ZoomToScaleCommand, IZoomOutCommand
    {

        public ZoomOutCommand(IMapScaleProvider mapScaleProvider,
            IShowOnScreenKeyboard showOnScreenKeyboard) : base(mapScaleProvider, showOnScreenKeyboard)
        {
        }


        protected override void ExecuteInternal(double parameter)
        {
            // The value is doubled, then capped: a current scale of 8 passes 16, unless 16 exceeds
            // Constants.MaximumScale, which is then passed instead.
            base.ExecuteInternal(Math.Min(Constants.MaximumScale, MapScaleProvider.CurrentScale * 2.0));
        }
    }
}
