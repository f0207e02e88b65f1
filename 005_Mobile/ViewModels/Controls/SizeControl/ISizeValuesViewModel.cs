using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size typed or picked, the sizes offered and the unit they are in.
    /// </summary>
    public interface ISizeValuesViewModel : INotifyPropertyChanged
    {
        decimal Value { get; set; }

        IValueViewModel<IReadOnlyList<SizeControlItem>> PredefinedValues { get; }

        string Label { get; }
    }
}
