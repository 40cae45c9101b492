namespace DraraRia.Model.Search.Layer.AddressPoint
{
    /// <summary>
    /// A searchable address point layer with its address settings.
    /// </summary>
    public interface IAddressPointSearchLayer : ISearchLayer<AddressPointSearchLayerSettings>
    {
    }
}
