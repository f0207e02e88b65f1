using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// One way a position can be changed to a requested side and volume.
    /// </summary>
    public interface IModifyAction
    {
        /// <summary>
        /// True when going from the current side and volume to the requested ones is this action.
        /// </summary>
        bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume);
    }
}
