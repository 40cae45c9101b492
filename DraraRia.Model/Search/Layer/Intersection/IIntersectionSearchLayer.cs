namespace DraraRia.Model.Search.Layer.Intersection
{
    /// <summary>
    /// A searchable intersection layer with its intersection settings.
    /// </summary>
    public interface IIntersectionSearchLayer : ISearchLayer<IntersectionSearchLayerSettings>
    {
    }
}
