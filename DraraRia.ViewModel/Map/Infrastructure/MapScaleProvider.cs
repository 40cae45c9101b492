/*
 * Holds the current map scale and announces each change through the messenger as a
 * MapScaleChangedMessage. The message carries the old and new values under the name
 * "CurrentScale".
 */
using GalaSoft.MvvmLight.Messaging;
using DraraRia.Common;
using DraraRia.ViewModel.Message;

namespace DraraRia.ViewModel.Map.Infrastructure
{
    public class MapScaleProvider : IMapScaleProvider
    {
        /// <summary>
        /// The field is static, so every instance shares one scale that starts at
        /// Constants.DefaultScale; a set on any instance changes what all the others read.
        /// </summary>
        private static double currentZoomLevel = Constants.DefaultScale;
        private readonly IMapScaleChangedMessageFactory mapScaleChangedMessageFactory;
        private readonly IMessenger messenger;

        public MapScaleProvider(IMessenger messenger, IMapScaleChangedMessageFactory mapScaleChangedMessageFactory)
        {
            this.messenger = messenger;
            this.mapScaleChangedMessageFactory = mapScaleChangedMessageFactory;
        }

        public double CurrentScale
        {
            get => currentZoomLevel;
            set
            {
                var oldValue = currentZoomLevel;
                currentZoomLevel = value;
                // A message is sent on every set, even when the new value equals the old one.
                SendZoomLevelChangedMessage(oldValue);
            }
        }

        private void SendZoomLevelChangedMessage(double oldValue)
        {
            var message = mapScaleChangedMessageFactory.Create(oldValue, currentZoomLevel, "CurrentScale");
            messenger.Send(message);
        }
    }
}
