/*
 * Account trading permissions, from FullAccess at 0 to NoLogin at 3.
 */
namespace Common.Domain.CId.Account
{
    public enum AccountAccessRights
    {
        FullAccess,
        CloseOnly,
        NoTrading,
        NoLogin,
    }
}
