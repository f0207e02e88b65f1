/*
 * Marks answers to the employment status question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IEmploymentStatus : IEnumWrapper
    {
    }
}
