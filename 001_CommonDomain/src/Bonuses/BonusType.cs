/*
 * Direction of a bonus transaction: Deposit is 0, and Withdrawal is 1.
 */
namespace Common.Domain.Bonuses
{
    public enum BonusType
    {
        Deposit,
        Withdrawal
    }
}
