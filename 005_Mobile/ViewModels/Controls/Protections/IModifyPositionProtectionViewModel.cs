using System.ComponentModel;
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A protection of an open position, set either as a price or as pips from the entry.
    /// </summary>
    public interface IModifyPositionProtectionViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        decimal? Price { get; set; }

        decimal PipsValue { get; set; }

        decimal PipsDefaultValue { get; }

        IValueViewModel<decimal?> BalancePercent { get; }

        IValueViewModel<string> Profit { get; }

        IValueViewModel<decimal?> EstimatedDistance { get; }
    }
}
