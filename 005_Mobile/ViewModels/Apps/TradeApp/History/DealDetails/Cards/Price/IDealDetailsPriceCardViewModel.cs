using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price
{
    /// <summary>
    /// The deal's opening, closing, spot and entry prices; the entry price opens the position.
    /// </summary>
    public interface IDealDetailsPriceCardViewModel : INotifyPropertyChanged
    {
        string OpeningPrice { get; }

        string ClosingPrice { get; }

        string SpotPrice { get; }

        string EntryPrice { get; }

        bool IsClosingPriceVisible { get; }

        bool IsSpotPriceVisible { get; }

        bool IsEntryPriceVisible { get; }

        IMobileCommand EntryPriceClickCommand { get; }
    }
}
