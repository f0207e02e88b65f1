/*
 * Marks answers to the trading purpose question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface ITradingPurposeQuestion : IEnumWrapper
    {
    }
}
