/*
 * How a position was closed. No explicit values, so ClosedByUser is 0.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public enum PositionClosedType
    {
        ClosedByUser,
        ClosedByStopOut,
        ClosedByProtection,
    }
}
