/*
 * Marks a single position as hedged or netted, separate from the account-level AccountType.
 */
namespace Common.Domain.Account
{
    public enum PositionType
    {
        Hedged,
        Netted
    }
}
