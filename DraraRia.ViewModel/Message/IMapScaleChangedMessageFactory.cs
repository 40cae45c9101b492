/*
 * IocFactory-marked factory for scale-change messages carrying old and new values and a property
 * name.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Message
{
  [IocFactory]
  public interface IMapScaleChangedMessageFactory
  {
    MapScaleChangedMessage Create(double oldValue, double newValue, string propertyName);
  }
}
