/*
 * Kinds of position change. VolumeIncreased is 0, and ByStopOut is 3.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public enum PositionModifiedType
    {
        VolumeIncreased,
        VolumeDecreased,
        Reversed,
        ByStopOut,
    }
}
