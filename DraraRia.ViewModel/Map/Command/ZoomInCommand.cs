/*
 * Zoom-in command that halves the map scale provider's current scale and passes the result to the
 * zoom-to-scale logic in its base class.
 */
using DraraRia.Common;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Infrastructure;
using System;

namespace DraraRia.ViewModel.Map.Command
{
    public class ZoomInCommand :ZoomToScaleCommand, IZoomInCommand
    {
        public ZoomInCommand(IMapScaleProvider mapScaleProvider,
            IShowOnScreenKeyboard showOnScreenKeyboard) : base(mapScaleProvider, showOnScreenKeyboard)
        {
        }

        protected override void ExecuteInternal(double parameter)
        {
            // The value is halved, then floored: a current scale of 8 passes 4, unless 4 is below
            // Constants.MinimumScale, which is then passed instead.
            base.ExecuteInternal(Math.Max(Constants.MinimumScale, MapScaleProvider.CurrentScale / 2.0));
        }
    }
}
