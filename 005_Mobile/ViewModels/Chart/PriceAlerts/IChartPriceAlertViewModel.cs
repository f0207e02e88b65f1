/*
 * A price alert as drawn on a chart panel: its price, condition and quote, the panel it belongs
 * to, and whether it is expanded.
 */
using System.ComponentModel;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertViewModel : INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        double Price { get; }

        ConditionType ConditionType { get; }

        QuoteType QuoteType { get; }

        bool IsExpanded { get; }
    }
}
