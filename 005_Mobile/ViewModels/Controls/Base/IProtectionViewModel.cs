using System.ComponentModel;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// A stop loss or take profit set as a distance in pips; the error of <see cref="PipsValue"/> is kept in
    /// <see cref="IViewModelWithValidation.Errors"/> under its name.
    /// </summary>
    public interface IProtectionViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        decimal PipsValue { get; set; }

        /// <summary>What tapping the error restores.</summary>
        decimal PipsDefaultValue { get; }
    }
}
