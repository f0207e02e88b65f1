/*
 * Direction of a trade: buying or selling.
 */
namespace Common.Domain.Traders
{
    public enum TradeSide
    {
        Buy,
        Sell
    }
}
