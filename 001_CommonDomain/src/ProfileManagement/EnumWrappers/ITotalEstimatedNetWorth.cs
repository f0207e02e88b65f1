/*
 * Marks answers to the net worth question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface ITotalEstimatedNetWorth : IEnumWrapper
    {
    }
}
