/*
 * Turns each feed event into its card by matching the event's interface in a fixed order and
 * handing the card the commands it needs. The commands close over ids and look up positions,
 * deals, followers and symbols when they run or are checked, not when the card is made, so a card
 * follows the account's state as it changes. Only the choice between closing a position and
 * showing its details is made once, at creation. An event that matches no case gets the unknown
 * event card.
 */
using System.Linq;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Common.Domain.Blotter.Events.FxStreetNews;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Copy.Followers;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.Blotter.Items.CtidLogin;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.Unknown;
using Mobile.ViewModels.Apps.Blotter.Items.Withdrawal;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// Makes the card of each feed event; an event this screen has no card for gets the card of an
    /// unknown event.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(BlotterItemViewModelFactory))]
    public sealed class BlotterItemViewModelFactory
    {
        /// <summary>
        /// The services every command reaches when it runs; the factory holds no other state, which
        /// lets one instance serve all cards.
        /// </summary>
        private readonly INavigationService _navigationService;
        private readonly IFollowerRepository _followerRepository;
        private readonly CopyingNavigator _copyingNavigator;
        private readonly TradeServices _tradeServices;
        private readonly IBlotterSymbolValueFormatterService _formatter;
        private readonly SymbolOverviewServices _symbolServices;

        public BlotterItemViewModelFactory(INavigationService navigationService, IFollowerRepository followerRepository, CopyingNavigator copyingNavigator,
            TradeServices tradeServices, IBlotterSymbolValueFormatterService formatter, SymbolOverviewServices symbolServices)
        {
            _navigationService = navigationService;
            _followerRepository = followerRepository;
            _copyingNavigator = copyingNavigator;
            _tradeServices = tradeServices;
            _formatter = formatter;
            _symbolServices = symbolServices;
        }

        public BlotterItemViewModelBase Create(IBlotterItem item)
        {
            // Cases are tried from top to bottom, and the first interface the event implements
            // decides its card, so the order matters for an event that matches several cases.
            switch (item)
            {
                case IDepositBlotterItem deposit:
                    return new DepositItemViewModel(deposit);
                case IWithdrawalBlotterItem withdrawal:
                    return new WithdrawalItemViewModel(withdrawal);
                case IAccountCreatedItem accountCreated:
                    return new AccountCreatedItemViewModel(accountCreated);
                case IMarketOrderFilledBlotterItem marketOrderFilled:
                    // A filled order's card only opens details; closing is offered on the cards of
                    // modified or closed positions.
                    return new MarketOrderFilledItemViewModel(marketOrderFilled, ShowDetails(marketOrderFilled.EventInfo.PositionId), _formatter);
                case IPositionClosedBlotterItem positionClosed:
                    return new PositionClosedItemViewModel(positionClosed, CloseOrShowDetails(positionClosed.EventInfo.PositionId), _formatter);
                case IAutochartistBlotterItem autochartist:
                    // The card receives the navigation method to open details itself, together
                    // with the alias settings command and the pattern's trade, which may be null.
                    return new AutochartistItemViewModel(autochartist, _navigationService.Navigate,
                        new MobileCommand(_navigationService.Navigate<AutochartistSymbolAliasesViewModel>), PatternTrade(autochartist));
                case ITargetBlotterItem target:
                    return new TargetBlotterItemViewModel(target, _navigationService,
                        new MobileCommand(_navigationService.Navigate<TradingCentralSymbolAliasesViewModel>), _formatter, TargetTrade(target));
                case IPendingOrderFilledBlotterItem pendingOrderFilled:
                    return new PendingOrderFilledItemViewModel(pendingOrderFilled, ShowDetails(pendingOrderFilled.EventInfo.PositionId), _formatter);
                case IPositionModifiedBlotterItem positionModified:
                    return new PositionModifiedItemViewModel(positionModified, CloseOrShowDetails(positionModified.EventInfo.PositionId), _formatter);
                case ICopyFollowerAddedFundsBlotterItem addedFunds:
                    return new CopyFollowerAddedFundsItemViewModel(addedFunds);
                case ICopyFollowerWithdrewFundsBlotterItem withdrewFunds:
                    return new CopyFollowerWithdrewFundsItemViewModel(withdrewFunds);
                // Started and created copying share one card type.
                case ICopyFollowerStartedCopyingBlotterItem startedCopying:
                    return new CopyFollowerStartedCreatedCopyingItemViewModel(startedCopying);
                case ICopyFollowerCreatedCopyingBlotterItem createdCopying:
                    return new CopyFollowerStartedCreatedCopyingItemViewModel(createdCopying);
                case ICopyFollowerStoppedCopyingBlotterItem stoppedCopying:
                    return new CopyFollowerStoppedCopyingItemViewModel(stoppedCopying);
                // All strategy events share one card built from the item and its event info; each
                // case reads EventInfo through its own interface.
                case ICopyStrategyCreatedBlotterItem strategy:
                    return new CopyStrategyItemViewModel(item, strategy.EventInfo);
                case ICopyStrategyChangedBlotterItem strategy:
                    return new CopyStrategyItemViewModel(item, strategy.EventInfo);
                case ICopyStrategyStartedBlotterItem strategy:
                    return new CopyStrategyItemViewModel(item, strategy.EventInfo);
                case ICopyStrategyStoppedBlotterItem strategy:
                    return new CopyStrategyItemViewModel(item, strategy.EventInfo);
                case ICopyStrategyRemovedBlotterItem strategy:
                    return new CopyStrategyItemViewModel(item, strategy.EventInfo);
                // The following events share one card through Following, each reading EventInfo
                // through its own interface.
                case ICopyFollowingStartedBlotterItem following:
                    return Following(item, following.EventInfo);
                case ICopyFollowingStoppedBlotterItem following:
                    return Following(item, following.EventInfo);
                case ICopyFollowingStrategyProviderResumedBlotterItem following:
                    return Following(item, following.EventInfo);
                case ICopyFollowingStrategyProviderStoppedBlotterItem following:
                    return Following(item, following.EventInfo);
                case ICopyFollowingStrategyProviderRemovedBlotterItem following:
                    return Following(item, following.EventInfo);
                case ICopyPaidCommissionsBlotterItem paid:
                    // Paid commissions offer to open the paying copying; received commissions get
                    // no command.
                    return new CopyPaidCommissionsItemViewModel(paid, ShowInvestment(paid.FollowerId));
                case ICopyReceivedCommissionsBlotterItem received:
                    return new CopyReceivedCommissionsItemViewModel(received);
                case IOrderRejectedBlotterItem orderRejected:
                    return new OrderRejectedItemViewModel(orderRejected, NoAction(), _formatter);
                case ICtidLoginItem ctidLogin:
                    return new CtidLoginItemViewModel(ctidLogin, new MobileCommand(null));
                case IBlotterNewsItem news:
                    return new FxStreetNewsItemViewModel(news, ShowText(news.HtmlDescription));
                case IEconomicCalendarBlotterItem economicEvent:
                    return new EconomicCalendarItemViewModel(economicEvent,
                        new MobileCommand(() => _symbolServices.AffectedSymbolsService.ShowForCurrencyAsync(economicEvent.EventInfo.Currency)));
                case IBrokerMessageAffectedSymbolNewsItem affectedSymbol:
                    // One command serves both the card and the message screen that the card opens.
                    IMobileCommand showSymbol = ShowSymbol(affectedSymbol.Symbol);
                    return new BrokerNewsAffectedSymbolsItemViewModel(affectedSymbol,
                        new MobileCommand(() => _navigationService.Navigate(() => new ShowAffectedSymbolsHtmlViewModel(affectedSymbol.HtmlDescription, showSymbol))), showSymbol);
                case IBrokerMessageCreateNewOrderItem createOrder:
                    // The trade proposal exists only when the message names a symbol the account
                    // has; the same object goes to the card and to the message screen.
                    BlotterTradeViewModel proposal = createOrder.SymbolModel == null ? null
                        : new BlotterTradeViewModel(createOrder.SymbolModel, createOrder.TradeSide, null, _symbolServices);
                    return new BrokerNewsCreateOrderItemViewModel(createOrder, new MobileCommand(() => _navigationService.Navigate(() =>
                        new CreateOrderHtmlViewModel(createOrder.HtmlDescription, proposal, ShowSymbol(createOrder.SymbolModel?.Name)))), proposal);
                // The guard lets through only plain broker news and broker news with image; any
                // other item implementing the interface falls through to the unknown card, while
                // affected symbol and create order messages are caught by the cases above.
                case IBrokerMessageNewsItem brokerNews when item.ItemType == BlotterItemType.BrokerMessageNews
                    || item.ItemType == BlotterItemType.BrokerMessageNewsWithImage:
                    return new BrokerNewsItemViewModel(brokerNews, ShowText(brokerNews.HtmlDescription));
                default:
                    // Any event that no case above matches shows as unknown, including event types
                    // added later.
                    return new UnknownBlotterItemViewModel(item);
            }
        }

        private BlotterItemViewModelBase Following(IBlotterItem item, ICopyInvestmentEventInfo info)
        {
            // A following event opens the copying that has the event's follower id.
            return new CopyFollowingItemViewModel(item, info, ShowInvestment(info.FollowerId));
        }

        /// <summary>The user's copying with the id, opened; can run only while the copying is known.</summary>
        private IMobileCommand ShowInvestment(long followerId)
        {
            // The can-run check looks the follower up by id each time it is asked, so the command
            // stays disabled while the follower list lacks that id; running looks the follower up
            // again.
            return new MobileCommand(
                () => _copyingNavigator.ShowDetails(_followerRepository.Followers.First(f => f.Id == followerId)),
                () => _followerRepository.Followers.Any(f => f.Id == followerId));
        }

        /// <summary>
        /// A rejected order left no position to act on.
        /// </summary>
        private static IPositionActionViewModel NoAction()
        {
            return new PositionActionViewModel(null, new MobileCommand(null));
        }

        /// <summary>
        /// Opens the position while it is open, else the deal that closed it last; offered while the current account holds
        /// either (a position of another account is not at hand).
        /// </summary>
        private IPositionActionViewModel ShowDetails(long positionId)
        {
            return new PositionActionViewModel(MobileStrings.ShowDetails, new MobileCommand(
                () =>
                {
                    // Looked up when the command runs, so a position closed after the card was
                    // made leads to its deal instead.
                    TradePosition position = OpenPosition(positionId);
                    if (position != null)
                    {
                        _tradeServices.ShowPosition(position);
                    }
                    else
                    {
                        // Takes the last matching deal in the order Deals lists them.
                        _tradeServices.ShowDeal(_tradeServices.Trading.Deals.Last(d => d.PositionId == positionId));
                    }
                },
                () => OpenPosition(positionId) != null || _tradeServices.Trading.Deals.Any(d => d.PositionId == positionId)));
        }

        /// <summary>
        /// While the position is open (part of it closed or changed), closes what is left of it after the user agrees;
        /// once it is closed, opens the deal that closed it.
        /// </summary>
        private IPositionActionViewModel CloseOrShowDetails(long positionId)
        {
            // The choice is made once. A position already closed when the card is made gets Show
            // details; an open one gets Close, which becomes disabled once the position closes and
            // never turns into Show details.
            if (OpenPosition(positionId) == null)
            {
                return ShowDetails(positionId);
            }

            return new PositionActionViewModel(MobileStrings.Close, new MobileCommand(
                () => _ = _tradeServices.ClosePositionAsync(OpenPosition(positionId), false),
                () => OpenPosition(positionId) != null));
        }

        private TradePosition OpenPosition(long positionId)
        {
            // Null when the current trading holds no open position with the id.
            return _tradeServices.Trading.Positions.FirstOrDefault(p => p.Id == positionId);
        }

        /// <summary>Lists the symbol a broker's message names.</summary>
        private IMobileCommand ShowSymbol(string symbolName)
        {
            return new MobileCommand(() => _symbolServices.AffectedSymbolsService.ShowForSymbolAsync(symbolName));
        }

        /// <summary>
        /// The pattern's trade on its side, with take profit at its predicted price, as the overview's Autochartist card
        /// offers it; null where the account has no such symbol or the pattern no direction.
        /// </summary>
        private BlotterTradeViewModel PatternTrade(IAutochartistBlotterItem item)
        {
            // Direction picks the side: 1 gives Buy and -1 gives Sell, while 0 or no direction
            // gives null, as does a missing symbol. Take profit is PredictionPriceFrom converted
            // to a nullable decimal.
            return item.SymbolModel != null && item.Autochartist.Direction is int direction && direction != 0
                ? new BlotterTradeViewModel(item.SymbolModel, direction > 0 ? TradeSide.Buy : TradeSide.Sell, (decimal?)item.Autochartist.PredictionPriceFrom,
                    _symbolServices)
                : null;
        }

        /// <summary>
        /// The target's trade with take profit at the target and stop loss at the pivot, as the chart's target sheet offers
        /// it; null where the account has no such symbol.
        /// </summary>
        private TargetTradeViewModel TargetTrade(ITargetBlotterItem item)
        {
            ITradingCentralTarget target = item.TradingCentralTarget;
            // The side comes from the target itself; the target price and then the pivot price are
            // cast to decimal and passed in that order.
            return item.SymbolModel == null
                ? null
                : new TargetTradeViewModel(item.SymbolModel, target.TradeSide, (decimal)target.TargetPrice, (decimal)target.PivotPrice, _symbolServices);
        }

        /// <summary>The whole text of a news story or a message, in the app's browser.</summary>
        private IMobileCommand ShowText(string html)
        {
            // The viewer is made only when navigation calls the factory, and it holds the html
            // captured here.
            return new MobileCommand(() => _navigationService.Navigate(() => new HtmlViewerViewModel(html)));
        }
    }
}
