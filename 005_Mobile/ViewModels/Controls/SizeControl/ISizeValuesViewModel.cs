using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size typed or picked, the sizes offered and the unit they are in; an empty size is an error.
    /// </summary>
    public interface ISizeValuesViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        decimal Value { get; set; }

        IValueViewModel<IReadOnlyList<SizeControlItem>> PredefinedValues { get; }

        string Label { get; }
    }
}
