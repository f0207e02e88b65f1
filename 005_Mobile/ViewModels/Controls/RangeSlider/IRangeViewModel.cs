using System.ComponentModel;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    /// <summary>
    /// A range chosen within bounds.
    /// </summary>
    public interface IRangeViewModel : INotifyPropertyChanged
    {
        decimal MinValue { get; }

        decimal MaxValue { get; }

        decimal From { get; set; }

        decimal To { get; set; }
    }
}
