/*
 * Contract for the sentiment card: where it shows, and the whole-number sell and buy shares.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewSentimentsCardViewModel : INotifyPropertyChanged
    {
        SymbolSentimentVisibility Visibility { get; }

        int SellPercentage { get; }

        int BuyPercentage { get; }
    }
}
