/*
 * Codes for how an attempt to set an equity threshold ended.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public enum SetEquityThresholdResultCode
    {
        Success,
        ThresholdTooLow,
        ThresholdTooHigh,
        Failed
    }
}
