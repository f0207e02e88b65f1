/*
 * Selection of one part of a price channel: start, end, distance or frame.
 */
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings.EquidistantChannel
{
    public sealed class SelectedEquidistantPriceChannel : SelectedShape<EquidistantPriceChannelSelectedShape>
    {
        public SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape part) : base(part)
        {
        }
    }
}
