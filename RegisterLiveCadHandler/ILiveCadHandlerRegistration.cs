namespace RegisterLiveCadHandler
{
    /// <summary>
    /// The registration of the LiveCAD URL protocol handler.
    /// </summary>
    public interface ILiveCadHandlerRegistration : IHandlerRegistration
    {
    }
}
