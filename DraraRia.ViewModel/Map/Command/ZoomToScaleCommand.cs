/*
 * Sets the shared map scale to the command parameter and then hides the on-screen keyboard. With
 * MapScaleProvider, setting the scale also broadcasts a scale-changed message.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Infrastructure;

namespace DraraRia.ViewModel.Map.Command
{
    public class ZoomToScaleCommand : GenericCommandBase<double>, IZoomToScaleCommand
    {
        /// <summary>
        /// The field is protected, so subclasses can read and set the scale through the same
        /// provider.
        /// </summary>
        protected readonly IMapScaleProvider MapScaleProvider;
        private readonly IShowOnScreenKeyboard showOnScreenKeyboard;

        public ZoomToScaleCommand(
            IMapScaleProvider mapScaleProvider,
            IShowOnScreenKeyboard showOnScreenKeyboard)
        {
            MapScaleProvider = mapScaleProvider;
            this.showOnScreenKeyboard = showOnScreenKeyboard;
        }

        protected override void ExecuteInternal(double parameter)
        {
            MapScaleProvider.CurrentScale = parameter;
            showOnScreenKeyboard.ShowOnScreenKeyboard = false;
        }
    }
}
