/*
 * Email alert kinds. TakeProfitHit to StopOutLevel take 1 to 5 implicitly, and later members are
 * pinned explicitly. MarginCall stays at 6, and the three thresholds use 61 to 63 rather than
 * continuing from 7.
 */
namespace Common.Domain.CId.Account
{
    public enum EmailAlertType
    {
        Unknown = 0,
        TakeProfitHit,
        StopLossHit,
        PendingOrderFilled,
        DepositWithdraw,
        StopOutLevel,

        [System.Obsolete("Use MarginLevelThreshold1/2/3")] MarginCall = 6,

        PriceAlert = 7,
        MarginLevelThreshold1 = 61,
        MarginLevelThreshold2 = 62,
        MarginLevelThreshold3 = 63
    }
}
