/*
 * Declares what a withdrawal row shows: whether the account is live or demo, the account login,
 * the amount and balance as currency texts, the transaction id and a note.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Withdrawal
{
    /// <summary>
    /// Money withdrawn from an account.
    /// </summary>
    public interface IWithdrawalItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        string Account { get; }

        string Description { get; }

        string Balance { get; }

        long TransactionId { get; }

        string Note { get; }
    }
}
