using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The rules that warn about the copying.
    /// </summary>
    public interface IStartCopyingWarningsViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IWarningViewModel> WarningViewModels { get; }
    }
}
