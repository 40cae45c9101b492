/*
 * Binds the generic SearchLayer base to address-point settings and exposes it as the
 * IAddressPointSearchLayer that AddressPointSearch queries.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search.Layer.AddressPoint
{
    public class AddressPointSearchLayer : SearchLayer<AddressPointSearchLayerSettings>, IAddressPointSearchLayer
    {
        public AddressPointSearchLayer(AddressPointSearchLayerSettings settings) : base(settings)
        {
        }
    }
}
