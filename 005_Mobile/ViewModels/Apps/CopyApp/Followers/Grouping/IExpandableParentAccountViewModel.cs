using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// A parent account group in the list of copyings, which can be collapsed.
    /// </summary>
    public interface IExpandableParentAccountViewModel : INotifyPropertyChanged
    {
        IParentAccountViewModel AccountViewModel { get; }

        bool IsExpanded { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
