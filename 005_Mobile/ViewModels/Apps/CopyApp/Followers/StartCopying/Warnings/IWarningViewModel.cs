using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    /// <summary>
    /// A warning or error about starting a copying.
    /// </summary>
    public interface IWarningViewModel : INotifyPropertyChanged
    {
        string Message { get; }

        bool IsError { get; }

        bool HasTooltip { get; }

        IMobileCommand ShowTooltipCommand { get; }
    }
}
