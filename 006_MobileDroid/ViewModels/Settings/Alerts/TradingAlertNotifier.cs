/*
 * Turns trading, funds and margin events into alerts. The constructor subscribes to three sources:
 * trades, fund transfers and margin levels. Each handler builds a title and a body and makes one
 * call to the alert notifier with a popup state and an email alert type. Trade events that match
 * no case in the switch raise no alert. The subscriptions stay in place until Dispose removes
 * them, and until then the three sources keep this instance reachable.
 */
using System;
using System.Linq;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Demo;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// Tells the user of what happens to the trading accounts without the user's doing: a position closed by its stop
    /// loss or take profit, a pending order filled or expired, a stop out, a margin call threshold reached, and of each
    /// deposit and withdrawal; in the notification panel with its state, and as a device notification while the user's
    /// alerts of its kind are pushed.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradingAlertNotifier))]
    public sealed class TradingAlertNotifier : IDisposable
    {
        private readonly ITradingService _tradingService;
        private readonly IDemoFundsService _fundsService;
        private readonly MarginCallMonitor _marginCallMonitor;
        private readonly IMarginCallAlertLevelsProvider _marginCallLevels;
        private readonly AlertNotifier _notifier;

        public TradingAlertNotifier(ITradingService tradingService, IDemoFundsService fundsService, MarginCallMonitor marginCallMonitor,
                                    IMarginCallAlertLevelsProvider marginCallLevels, AlertNotifier notifier)
        {
            _tradingService = tradingService;
            _fundsService = fundsService;
            _marginCallMonitor = marginCallMonitor;
            _marginCallLevels = marginCallLevels;
            _notifier = notifier;
            _tradingService.Traded += OnTraded;
            _fundsService.Transferred += OnTransferred;
            _marginCallMonitor.MarginLevelReached += OnMarginLevelReached;
        }

        public void Dispose()
        {
            _tradingService.Traded -= OnTraded;
            _fundsService.Transferred -= OnTransferred;
            _marginCallMonitor.MarginLevelReached -= OnMarginLevelReached;
        }

        /// <summary>
        /// The switch tries its cases in order, and each case needs both the right Kind and its
        /// guard. A PositionClosed event whose close reason is neither stop loss nor take profit
        /// matches no case, so it raises no alert.
        /// </summary>
        private void OnTraded(TradeEvent tradeEvent)
        {
            TradeOrder order = tradeEvent.Order;
            TradeDeal deal = tradeEvent.Deal;
            switch (tradeEvent.Kind)
            {
                // The stop loss, take profit and stop out cases take the symbol, side, volume and
                // prices from the deal. The pending order cases take them from the order, and the
                // fill price from the resulting position.
                case TradeEventKind.PositionClosed when deal.CloseReason == TradeCloseReason.StopLoss:
                    _notifier.Notify($"{deal.Symbol.Name} {MobileStrings.StopLoss}", Closed(deal), PopupNotificationState.Stop, EmailAlertType.StopLossHit);
                    break;
                case TradeEventKind.PositionClosed when deal.CloseReason == TradeCloseReason.TakeProfit:
                    _notifier.Notify($"{deal.Symbol.Name} {MobileStrings.TakeProfit}", Closed(deal), PopupNotificationState.Stop, EmailAlertType.TakeProfitHit);
                    break;
                case TradeEventKind.PositionModified when tradeEvent.ModifiedType == PositionModifiedType.ByStopOut:
                    _notifier.Notify($"{deal.Symbol.Name} {MobileStrings.StopOut}", Closed(deal),
                        tradeEvent.Position.Volume > 0 ? PopupNotificationState.PartialStop : PopupNotificationState.MaximumStop, EmailAlertType.StopOutLevel);
                    break;
                case TradeEventKind.PendingOrderFilled:
                    _notifier.Notify($"{order.Symbol.Name} pending order filled",
                        $"{order.TradeSide} {order.OrderType} order of {tradeEvent.Volume:#,0.##} filled at {order.Symbol.GetDigitsInfo().FormatPrice(tradeEvent.Position.EntryPrice)}",
                        PopupNotificationState.Stop, EmailAlertType.PendingOrderFilled);
                    break;
                case TradeEventKind.PendingOrderExpired:
                    // Expiry has its own popup state and passes EmailAlertType.Unknown instead of
                    // a specific alert type.
                    _notifier.Notify($"{order.Symbol.Name} pending order expired", $"{order.TradeSide} {order.OrderType} order of {tradeEvent.Volume:#,0.##} expired",
                        PopupNotificationState.PendingOrderExpired, EmailAlertType.Unknown);
                    break;
            }
        }

        /// <summary>
        /// The sign of the amount picks the title: zero and above count as a deposit, below zero as
        /// a withdrawal. The body always shows the absolute value, so -1500.5 shows as 1,500.50,
        /// then the account's deposit currency and login.
        /// </summary>
        private void OnTransferred(ICIdTraderAccount account, decimal amount)
        {
            _notifier.Notify(amount >= 0 ? MobileStrings.DepositAsNoun : MobileStrings.WithdrawalAsNoun,
                $"{Math.Abs(amount):#,0.00} {account.DepositCurrency} · {account.TraderLogin}", PopupNotificationState.Stop, EmailAlertType.DepositWithdraw);
        }

        private void OnMarginLevelReached(CIdMarginCall marginCall, decimal marginLevel)
        {
            // The margin call's notification type is mapped back to the first allowed index that
            // has the same email alert type, and the name of that index becomes the title. First
            // throws InvalidOperationException when no allowed index matches.
            int index = _marginCallLevels.GetAllowedIndexes().First(i => _marginCallLevels.GetEmailAlertTypeByIndex(i) == marginCall.NotificationType);
            // The current level and the threshold both use "0.##", so 49.567 against a threshold
            // of 50 reads "… 49.57 % reached 50 %".
            _notifier.Notify(_marginCallLevels.GetNameByIndex(index), $"{MobileStrings.MarginLevel} {marginLevel:0.##} % reached {marginCall.MarginLevel:0.##} %",
                PopupNotificationState.PriceAlert, marginCall.NotificationType);
        }

        private static string Closed(TradeDeal deal)
        {
            // Builds the shared body for stop loss, take profit and stop out. It gives the close
            // price in the symbol's precision and the net profit with two decimals.
            return $"{deal.TradeSide} position of {deal.Volume:#,0.##} closed at {deal.Symbol.GetDigitsInfo().FormatPrice(deal.ClosePrice)}, P&L {deal.NetProfit:#,0.00}";
        }
    }
}
