/*
 * Marks answers to the marital status question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IMaritalStatusQuestion : IEnumWrapper
    {
    }
}
