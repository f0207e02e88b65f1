/*
 * Pairs the outcome code of an equity threshold change with the threshold value, which may be
 * null.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public class SetEquityThresholdResult
    {
        public SetEquityThresholdResult(SetEquityThresholdResultCode code, decimal? equityThreshold)
        {
            Code = code;
            EquityThreshold = equityThreshold;
        }

        public SetEquityThresholdResultCode Code { get; }

        public decimal? EquityThreshold { get; }
    }
}
