/*
 * Declares the blocking rule messages and whether copying may start. The shown implementation
 * keeps its non-blocking warnings in a separate list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The rules that forbid the copying.
    /// </summary>
    public interface IStartCopyingErrorsViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IWarningViewModel> ErrorViewModels { get; }

        bool CanStartCopy { get; }
    }
}
