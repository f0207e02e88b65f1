/*
 * Matches a request for zero volume against a position with volume; the sides are ignored, so zero
 * requested on either side counts as a close.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The whole position is closed.
    /// </summary>
    public class CloseModifyAction : IModifyAction
    {
        public bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume)
        {
            return requestedVolume == 0 && currentVolume > 0;
        }
    }
}
