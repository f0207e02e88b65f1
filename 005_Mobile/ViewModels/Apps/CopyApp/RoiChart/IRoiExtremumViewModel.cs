using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The return of a strategy over the chart's period.
    /// </summary>
    public interface IRoiExtremumViewModel : INotifyPropertyChanged
    {
        string FormattedPeriod { get; }

        decimal? Value { get; }
    }
}
