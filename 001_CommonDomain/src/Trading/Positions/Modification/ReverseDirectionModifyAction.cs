using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The position is closed and one of the requested volume opened on the other side.
    /// </summary>
    public class ReverseDirectionModifyAction : IModifyAction
    {
        public bool Matches(TradeSide currentSide, decimal currentVolume, TradeSide requestedSide, decimal requestedVolume)
        {
            return requestedSide != currentSide && requestedVolume > 0;
        }
    }
}
