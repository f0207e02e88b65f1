/*
 * Marks answers to the leverage question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface ILeverageQuestion : IEnumWrapper
    {
    }
}
