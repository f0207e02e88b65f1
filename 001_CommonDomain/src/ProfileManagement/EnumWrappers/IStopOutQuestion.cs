/*
 * Marks answers to the stop-out question; KycProfileAnswer implements it.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IStopOutQuestion : IEnumWrapper
    {
    }
}
