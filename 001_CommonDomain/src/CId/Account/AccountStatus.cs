/*
 * Account status. Deleted, not Active, is 0 and so the default value.
 */
namespace Common.Domain.CId.Account
{
    public enum AccountStatus
    {
        Deleted,
        Active,
        Inactive
    }
}
