/*
 * View model for map zoom and centering. It exposes zoom-in, zoom-out and zoom-to-scale commands
 * built on the shared scale provider. It also exposes a recenter command that writes back into
 * this object's CenterPoint, which it provides as IMapCenter. The commands do not set ZoomLevel
 * directly; it follows the provider through MapScaleChangedMessage, which the messenger delivers
 * to HandleMapScaleChanged.
 */
using Esri.ArcGISRuntime.Geometry;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using DraraRia.ViewModel.Keyboard;
using DraraRia.ViewModel.Map.Command;
using DraraRia.ViewModel.Map.Infrastructure;
using DraraRia.ViewModel.Message;
using System.Windows.Input;

namespace DraraRia.ViewModel.Map
{
    public class MapScaleViewModel : ViewModelBase, IMapScaleViewModel, IMapCenter
    {
        private MapPoint centerPoint;
        private double zoomLevel;

        public MapScaleViewModel(
            IMapScaleProvider mapScaleProvider,
            IMessenger messenger,
            IMapScaleCommandFactory mapScaleCommandFactory,
            IRecenterMapCommandFactory recenterMapCommandFactory,
            IShowOnScreenKeyboard showOnScreenKeyboard)
        {
            MapScaleProvider = mapScaleProvider;
            ZoomInCommand = mapScaleCommandFactory.CreateZoomInCommand(mapScaleProvider, showOnScreenKeyboard);
            ZoomOutCommand = mapScaleCommandFactory.CreateZoomOutCommand(mapScaleProvider, showOnScreenKeyboard);
            ZoomToScaleCommand = mapScaleCommandFactory.CreateZoomToScaleCommand(mapScaleProvider, showOnScreenKeyboard);
            // Passing this makes the view model the map center that the recenter command writes
            // to, so the command's null-then-point sequence raises two CenterPoint notifications.
            RecenterMapCommand = recenterMapCommandFactory.Create(this);
            RegisterForMessages(messenger);
        }

        public MapPoint CenterPoint
        {
            get => centerPoint;
            set
            {
                centerPoint = value;
                RaisePropertyChanged(() => CenterPoint);
            }
        }

        public IMapScaleProvider MapScaleProvider { get; }

        public ICommand RecenterMapCommand { get; }

        public ICommand ZoomInCommand { get; }

        public double ZoomLevel
        {
            get => zoomLevel;
            set
            {
                // There is no equality check, so each set raises PropertyChanged even when the
                // value is unchanged.
                zoomLevel = value;
                RaisePropertyChanged(() => ZoomLevel);
            }
        }

        public ICommand ZoomOutCommand { get; }

        public ICommand ZoomToScaleCommand { get; }

        private void HandleMapScaleChanged(MapScaleChangedMessage message)
        {
            ZoomLevel = message.NewValue;
        }

        private void RegisterForMessages(IMessenger messenger)
        {
            messenger.Register<MapScaleChangedMessage>(this, HandleMapScaleChanged);
        }
    }
}
