using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    /// <summary>
    /// In progress from the start of a screen change until the new screen is shown.
    /// </summary>
    public interface INavigationProgressViewModel : INotifyPropertyChanged
    {
        bool IsInProgress { get; }
    }
}
