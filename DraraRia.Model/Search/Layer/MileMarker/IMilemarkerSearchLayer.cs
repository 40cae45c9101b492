namespace DraraRia.Model.Search.Layer.MileMarker
{
    /// <summary>
    /// A searchable mile marker layer with its settings.
    /// </summary>
    public interface IMilemarkerSearchLayer : ISearchLayer<MilemarkerSearchLayerSettings>
    {
    }
}
