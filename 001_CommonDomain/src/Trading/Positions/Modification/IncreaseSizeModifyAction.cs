/*
 * Matches when the requested side equals the current one and the volume grows, for example from 2
 * to 3; a change of side never matches.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The position grows on its side.
    /// </summary>
    public class IncreaseSizeModifyAction : IModifyAction
    {
        public bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume)
        {
            return requestedSide == currentSide && requestedVolume > currentVolume;
        }
    }
}
