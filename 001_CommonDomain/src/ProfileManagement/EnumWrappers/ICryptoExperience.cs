/*
 * Marks answers to the crypto experience question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface ICryptoExperience : IEnumWrapper
    {
    }
}
