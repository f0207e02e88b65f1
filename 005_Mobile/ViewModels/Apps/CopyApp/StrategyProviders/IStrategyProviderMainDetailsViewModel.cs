/*
 * Bindable contract of a strategy's headline figures. Some arrive as display strings, such as the
 * minimal investment and the commission rate. Others are raw numbers or flags for the view to
 * format, and the all-time return is nullable.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The main figures of a strategy: owner, account, minimal investment and fees.
    /// </summary>
    public interface IStrategyProviderMainDetailsViewModel : INotifyPropertyChanged
    {
        string StrategyProviderName { get; }

        string UserNickname { get; }

        bool IsLive { get; }

        bool IsFree { get; }

        bool IsDeleted { get; }

        string DepositCurrency { get; }

        int Leverage { get; }

        string MinInvestment { get; }

        string MinInvestmentCurrency { get; }

        decimal PerformanceFeeInPercent { get; }

        decimal ManagementFeeInPercent { get; }

        string CommissionRateInUsdFormatted { get; }

        decimal? ProviderAllTimeTwroi { get; }
    }
}
