/*
 * Listener-based event, contravariant in the listener type; verifyListenerIsUnique defaults to
 * true, so callers must opt out explicitly.
 */
namespace Common.Domain.Application.Events
{
    public interface IEvent<in TListener>
    {
        void AddListener(TListener listener, bool verifyListenerIsUnique = true);
        void RemoveListener(TListener listener);
    }
}
