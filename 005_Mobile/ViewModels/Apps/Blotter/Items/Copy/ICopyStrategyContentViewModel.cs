/*
 * Contract for the strategy card shown inside copy rows. It extends INotifyPropertyChanged so
 * views can bind it. It holds both the strategy fields (fees, minimum investment) and the
 * investment fields (copying account, current investment); an implementation may fill only one of
 * these sets.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Account;
using Common.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// The strategy an event of copy trading is about.
    /// </summary>
    public interface ICopyStrategyContentViewModel : INotifyPropertyChanged
    {
        EnvironmentType EnvironmentType { get; }

        string StrategyProviderName { get; }

        string Account { get; }

        string MinInvestment { get; }

        decimal? AllTimeTwroiRate { get; }

        decimal PerformanceFeeInPercent { get; }

        decimal ManagementFeeInPercent { get; }

        string VolumeFee { get; }

        string CopyTradingAccount { get; }

        string CurrentInvestment { get; }

        IReadOnlyList<Roi> Rois { get; }
    }
}
