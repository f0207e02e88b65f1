/*
 * Holds the ready-formatted texts of a target's details screen, its optional image and the trade
 * panel. All of them are fixed at construction and never change, so no notifications are raised.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
    /// <summary>
    /// The full story of a Trading Central target, with a trade panel to act on it.
    /// </summary>
    public class TradingCentralTargetDetailsViewModel : ViewModelBase, INavigatableViewModel
    {
        /// <summary>
        /// Takes every text ready-made. imageViewModel may be null, as the action sheet passes it.
        /// The action sheet also passes its own trade view model, so the trade state carries over.
        /// </summary>
        public TradingCentralTargetDetailsViewModel(string targetTitle,
                                                    string symbolNameAndTargetPrice,
                                                    string userDateTimeString,
                                                    string summary,
                                                    string details,
                                                    string disclaimer,
                                                    ITargetImageViewModel imageViewModel,
                                                    ITargetTradeViewModel tradeViewModel)
        {
            TargetTitle = targetTitle;
            SymbolNameAndTargetPrice = symbolNameAndTargetPrice;
            UserDateTimeString = userDateTimeString;
            Summary = summary;
            Details = details;
            Disclaimer = disclaimer;
            ImageViewModel = imageViewModel;
            TradeViewModel = tradeViewModel;
        }

        /// <summary>
        /// This is virtual and the class is not sealed, so a subclass can report its own screen id
        /// while reusing the rest.
        /// </summary>
        public virtual string AnalyticScreenId => "TradingCentralTargetDetails";

        public string TargetTitle { get; }

        public string SymbolNameAndTargetPrice { get; }

        public string UserDateTimeString { get; }

        public string Summary { get; }

        public string Details { get; }

        public string Disclaimer { get; }

        public ITargetImageViewModel ImageViewModel { get; }

        public ITargetTradeViewModel TradeViewModel { get; }
    }
}
