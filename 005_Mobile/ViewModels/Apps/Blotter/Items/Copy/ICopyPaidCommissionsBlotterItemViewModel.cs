/*
 * Contract the view binds for a paid-commissions row. It exposes the account and environment, the
 * description, balance and fee amounts already formatted with currency, the transaction ids, and a
 * labelled command that leads to the investment.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Fees the user paid for a copying.
    /// </summary>
    public interface ICopyPaidCommissionsBlotterItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        string Account { get; }

        string Description { get; }

        string CurrentBalance { get; }

        string ManagementFee { get; }

        string PerformanceFee { get; }

        string PaidAmount { get; }

        string TransactionIds { get; }

        string ShowDetailsText { get; }

        IMobileCommand NavigateToInvestmentCommand { get; }
    }
}
