using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The price a pending order waits for, its distance from the market, and for stop orders the
    /// side of the market that triggers it.
    /// </summary>
    public interface IEntryPriceViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        decimal? Price { get; set; }

        decimal? DefaultPrice { get; }

        decimal PipSize { get; }

        IValueViewModel<decimal> Distance { get; }

        bool HasTriggerSide { get; }

        IReadOnlyList<IListOptionViewModel> TriggerMethods { get; }

        IListOptionViewModel SelectedTriggerMethod { get; set; }
    }
}
