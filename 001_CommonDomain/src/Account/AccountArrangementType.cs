/*
 * Lists the two ways an account arranges its positions: hedging or netting.
 */
namespace Common.Domain.Account
{
    public enum AccountArrangementType
    {
        Hedging,
        Netting
    }
}
