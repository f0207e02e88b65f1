/*
 * Operations on an event listener collection: clear, add or remove.
 */
namespace Common.Domain.Application.Events
{
    public enum EventListenerCollectionActionKind
    {
        Clear,
        Add,
        Remove
    }
}
