/*
 * Fallback entry that keeps only the raw integer protocol event type.
 */
namespace Common.Domain.Blotter.Events
{
    public interface IUnknownBlotterItem : IBlotterItem
    {
        int ProtocolEventType { get; }
    }
}
