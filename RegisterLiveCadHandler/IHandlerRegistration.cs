/*
 * Contract for checking whether a handler is registered and registering it.
 */
namespace RegisterLiveCadHandler
{
    public interface IHandlerRegistration
    {
        bool IsRegistered();
        void Register();
    }
}
