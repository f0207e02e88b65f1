/*
 * Contract for a deposit row: environment, account, formatted amount and balance, a numeric
 * transaction id and a free-text note.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Deposit
{
    /// <summary>
    /// Money deposited into an account.
    /// </summary>
    public interface IDepositItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        string Account { get; }

        string Description { get; }

        string Balance { get; }

        long TransactionId { get; }

        string Note { get; }
    }
}
