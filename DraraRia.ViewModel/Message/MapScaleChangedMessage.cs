/*
 * Property-changed message for the map scale that carries old and new double values and the
 * property name. Its three constructors pass through to the MVVM Light base, with or without a
 * sender and target.
 */
using GalaSoft.MvvmLight.Messaging;

namespace DraraRia.ViewModel.Message
{
    public class MapScaleChangedMessage : PropertyChangedMessage<double>
    {
        public MapScaleChangedMessage(object sender, double oldValue, double newValue, string propertyName) : base(sender, oldValue, newValue, propertyName)
        {
        }

        public MapScaleChangedMessage(double oldValue, double newValue, string propertyName) : base(oldValue, newValue, propertyName)
        {
        }

        public MapScaleChangedMessage(object sender, object target, double oldValue, double newValue, string propertyName) : base(sender, target, oldValue, newValue, propertyName)
        {
        }
    }
}
