/*
 * Marks answers to the margin question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IMarginQuestion : IEnumWrapper
    {
    }
}
