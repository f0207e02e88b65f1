/*
 * Card contract for an Autochartist signal: the pattern, an optional trade, and commands that open
 * details and settings; the card is also IVisibleAreaAware.
 */
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// A signal of Autochartist.
    /// </summary>
    public interface IAutochartistItemViewModel : IBlotterItemViewModel, IVisibleAreaAware
    {
        IBlotterAutochartistViewModel AutochartistViewModel { get; }

        bool IsSymbolApplicable { get; }

        IBlotterTradeViewModel TradeViewModel { get; }

        IMobileCommand ShowDetailsCommand { get; }

        IMobileCommand ShowSettingsCommand { get; }
    }
}
