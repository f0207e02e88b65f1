/*
 * Card contract for a new account: whether it is live, its deposit currency, its leverage text,
 * and its login with its account type.
 */
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.AccountCreated
{
    /// <summary>
    /// A new trading account.
    /// </summary>
    public interface IAccountCreatedItemViewModel : IBlotterItemViewModel
    {
        bool IsLive { get; }

        string DepositCurrency { get; }

        string Leverage { get; }

        string AccountTypeString { get; }
    }
}
