/*
 * Sign of a position's profit: below, at or above zero.
 */
namespace Common.Domain.Trading.Positions
{
    public enum ProfitSign
    {
        Negative,
        Zero,
        Positive
    }
}
