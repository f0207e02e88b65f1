/*
 * Stages of a profile check, from not started to a decision.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum Status
    {
        NotStarted,
        InProgress,
        Submitted,
        Approved,
        Rejected
    }
}
