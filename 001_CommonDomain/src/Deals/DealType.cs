/*
 * Kinds of deal: an open, a close, or a partial close.
 */
namespace Common.Domain.Deals
{
    public enum DealType
    {
        Open,
        Close,
        PartialClose
    }
}
