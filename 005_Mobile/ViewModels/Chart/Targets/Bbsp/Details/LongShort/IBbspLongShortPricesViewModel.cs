/*
 * Formatted prices a long or short BBSP target shows, each a ready display string: entry, target
 * and alternative target, the min and max of the target range, pivot and confirmation.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    public interface IBbspLongShortPricesViewModel : INotifyPropertyChanged
    {
        string EntryPrice { get; }

        string TargetPrice { get; }

        string AlternativeTargetPrice { get; }

        string MinTargetPrice { get; }

        string MaxTargetPrice { get; }

        string PivotPrice { get; }

        string ConfirmationPrice { get; }
    }
}
