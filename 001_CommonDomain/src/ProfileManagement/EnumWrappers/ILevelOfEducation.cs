/*
 * Marks answers to the education level question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface ILevelOfEducation : IEnumWrapper
    {
    }
}
