using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>
    /// The account's deposits and withdrawals, newest first, with their totals below.
    /// </summary>
    public interface ITransactionsTabViewModel : ITabViewModel
    {
        IReadOnlyList<TransactionViewModel> Items { get; }

        LoadingStatusViewModel LoadingStatusViewModel { get; }

        string DepositText { get; }

        string WithdrawalText { get; }
    }
}
