using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    /// <summary>
    /// The rules that warn about restarting.
    /// </summary>
    public interface IRestartCopyingWarningsViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IWarningViewModel> WarningViewModels { get; }
    }
}
