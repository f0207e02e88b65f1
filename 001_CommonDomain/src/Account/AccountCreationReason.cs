/*
 * Records whether account creation was manual or automatic; both create-controller Create methods
 * take it.
 */
namespace Common.Domain.Account
{
    public enum AccountCreationReason
    {
        Manual,
        Auto
    }
}
