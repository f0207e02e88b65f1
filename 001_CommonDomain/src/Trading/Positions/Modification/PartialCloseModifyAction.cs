/*
 * Matches a smaller, nonzero volume on the same side, for example 5 down to 2. Dropping to zero is
 * handled by the close action instead.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Part of the position is closed.
    /// </summary>
    public class PartialCloseModifyAction : IModifyAction
    {
        public bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume)
        {
            return requestedSide == currentSide && requestedVolume > 0 && requestedVolume < currentVolume;
        }
    }
}
