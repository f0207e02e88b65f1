/*
 * Tells which way a conversion runs: into the deposit asset from another asset, or from the
 * deposit asset into another.
 */
namespace Common.Domain.Account
{
    public enum ExchangeDirection
    {
        ToDepositAssetFrom,
        FromDepositAssetTo
    }
}
