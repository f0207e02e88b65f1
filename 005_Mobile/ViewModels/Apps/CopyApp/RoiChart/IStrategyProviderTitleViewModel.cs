using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    /// <summary>
    /// The strategy's name with its live or demo mark.
    /// </summary>
    public interface IStrategyProviderTitleViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        bool IsLive { get; }

        bool IsDemo { get; }
    }
}
