/*
 * Choices for how total margin is calculated, Max, Sum or Net, as read from ITradingAccountInfo.
 */
namespace Common.Domain.Account
{
    public enum TotalMarginCalculationType
    {
        Max,
        Sum,
        Net
    }
}
