/*
 * Which part of a price channel is selected: start, end, distance or frame.
 */
namespace Common.Domain.Drawings.EquidistantChannel
{
    public enum EquidistantPriceChannelSelectedShape
    {
        Start,
        End,
        Distance,
        Frame
    }
}
