/*
 * Marks answers to the annual income question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IAnnualIncome : IEnumWrapper
    {
    }
}
