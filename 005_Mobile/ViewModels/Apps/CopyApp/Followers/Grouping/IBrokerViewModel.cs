using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// A broker group in the list of copyings.
    /// </summary>
    public interface IBrokerViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string PlantStatusTitle { get; }

        IMobileCommand InfoTooltipCommand { get; }
    }
}
