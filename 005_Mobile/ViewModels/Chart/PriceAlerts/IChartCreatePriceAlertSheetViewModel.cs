/*
 * What the create-alert sheet binds to: the line's price, a title and a current-price text for the
 * ask and for the bid, the option to keep the line, and one create command per quote.
 */
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartCreatePriceAlertSheetViewModel : IMainThreadChartColorsViewModelProvider, INotifyPropertyChanged
    {
        decimal? Price { get; }

        string AskPriceAlertTitle { get; }

        string BidPriceAlertTitle { get; }

        string AskPriceAlertDetails { get; }

        string BidPriceAlertDetails { get; }

        bool LeaveHorizontalLine { get; set; }

        IMobileCommand CreateAskPriceAlertCommand { get; }

        IMobileCommand CreateBidPriceAlertCommand { get; }
    }
}
