/*
 * Marks answers to the expected deposit question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IExpectedDepositQuestion : IEnumWrapper
    {
    }
}
