/*
 * Marks answers to this profile question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IAmountOfForexTradesLast12Months : IEnumWrapper
    {
    }
}
