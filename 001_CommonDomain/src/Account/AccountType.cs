/*
 * Classifies a trading account as hedged, netted or spread betting;
 * ITradingAccountInfo.TraderAccountType exposes it.
 */
namespace Common.Domain.Account
{
    public enum  AccountType
    {
        Hedged,
        Netted,
        SpreadBetting
    }
}
