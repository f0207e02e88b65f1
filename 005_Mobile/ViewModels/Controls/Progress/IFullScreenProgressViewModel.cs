using System.ComponentModel;

namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// A spinner over the whole screen, optionally over a shade that blocks input.
    /// </summary>
    public interface IFullScreenProgressViewModel : INotifyPropertyChanged
    {
        bool IsShadeVisible { get; }

        bool IsLoaderVisible { get; }
    }
}
