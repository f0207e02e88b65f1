/*
 * Listener notified of an event that carries no value.
 */
namespace Common.Domain.Application.Events.Simple
{
    public interface ISimpleEventListener
    {
        void OnEvent();
    }
}
