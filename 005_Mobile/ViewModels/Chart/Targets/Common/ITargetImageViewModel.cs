/*
 * A target's picture as raw bytes, with change notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Common
{
    public interface ITargetImageViewModel : INotifyPropertyChanged
    {
        byte[] Image { get; }
    }
}
