/*
 * Marks answers to the employment area question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IEmploymentArea : IEnumWrapper
    {
    }
}
