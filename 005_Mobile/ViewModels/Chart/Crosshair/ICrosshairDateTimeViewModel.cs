using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// The time under the crosshair, null while it is hidden.
    /// </summary>
    public interface ICrosshairDateTimeViewModel : INotifyPropertyChanged
    {
        DateTime? DateTime { get; }
    }
}
