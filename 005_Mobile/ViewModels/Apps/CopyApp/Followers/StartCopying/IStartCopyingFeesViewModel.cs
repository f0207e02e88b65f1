/*
 * Declares a strategy's fee terms as ready-made texts: minimum investment, performance fee,
 * management fee and commission rate.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The fees of a strategy.
    /// </summary>
    public interface IStartCopyingFeesViewModel : INotifyPropertyChanged
    {
        string MinInvestmentString { get; }

        string PerformanceFeeString { get; }

        string ManagementFeeString { get; }

        string CommissionRateString { get; }
    }
}
