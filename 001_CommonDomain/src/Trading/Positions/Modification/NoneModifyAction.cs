/*
 * Matches only when side and volume both stay the same, including zero to zero, a case the close
 * action excludes.
 */
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Nothing changes.
    /// </summary>
    public class NoneModifyAction : IModifyAction
    {
        public bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume)
        {
            return requestedSide == currentSide && requestedVolume == currentVolume;
        }
    }
}
