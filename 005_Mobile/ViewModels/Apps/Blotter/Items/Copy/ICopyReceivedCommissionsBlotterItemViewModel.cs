/*
 * Contract the view binds for a received-commissions row. It exposes the account and environment,
 * the description, balance, management, performance and volume fees and the received amount as
 * formatted text, one transaction id, and a strategy command.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// Fees the user's strategy earned.
    /// </summary>
    public interface ICopyReceivedCommissionsBlotterItemViewModel : IBlotterItemViewModel
    {
        EnvironmentType EnvironmentType { get; }

        string Account { get; }

        string Description { get; }

        string CurrentBalance { get; }

        string ManagementFee { get; }

        string PerformanceFee { get; }

        string VolumeFee { get; }

        string ReceivedAmount { get; }

        string TransactionId { get; }

        IMobileCommand NavigateToStrategyCommand { get; }
    }
}
