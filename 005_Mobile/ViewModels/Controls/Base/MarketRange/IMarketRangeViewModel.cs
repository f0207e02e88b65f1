using System.ComponentModel;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    /// <summary>
    /// The market range of a market order: how many pips the fill price may stray from the shown price.
    /// </summary>
    public interface IMarketRangeViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        decimal Value { get; set; }

        decimal MinValue { get; }

        decimal MaxValue { get; }
    }
}
