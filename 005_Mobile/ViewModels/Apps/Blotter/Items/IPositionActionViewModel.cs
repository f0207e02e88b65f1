using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// The action a trade event offers on its position.
    /// </summary>
    public interface IPositionActionViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        string Text { get; }

        IMobileCommand Command { get; }
    }
}
