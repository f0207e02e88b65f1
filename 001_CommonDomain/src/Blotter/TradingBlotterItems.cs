using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Common.Domain.Blotter
{
    /// <summary>
    /// The user's trading as feed events, read from the trading service: each position opened (still open or
    /// closed since) is a filled order at its entry price, each closing deal a closed position, closed by the
    /// protection when its price reached the position's stop loss or take profit, else by the user. An event is
    /// made once, on the account that is current when it is first seen.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(TradingBlotterItems))]
    public sealed class TradingBlotterItems
    {
        private readonly ITradingService _trading;
        private readonly ICurrentLinkedAccountProvider _accountProvider;
        private readonly object _sync = new object();
        private readonly Dictionary<long, TradePosition> _positions = new Dictionary<long, TradePosition>();
        private readonly Dictionary<long, IBlotterItem> _filled = new Dictionary<long, IBlotterItem>();
        private readonly Dictionary<long, IBlotterItem> _closed = new Dictionary<long, IBlotterItem>();

        public TradingBlotterItems(ITradingService trading, ICurrentLinkedAccountProvider accountProvider)
        {
            _trading = trading;
            _accountProvider = accountProvider;
            _trading.Changed += OnTradingChanged;
        }

        /// <summary>Raised when trading made events the feed has not had yet.</summary>
        public event Action Added;

        public IReadOnlyList<IBlotterItem> Items
        {
            get
            {
                lock (_sync)
                {
                    Update();
                    return _filled.Values.Concat(_closed.Values).ToList();
                }
            }
        }

        private void OnTradingChanged()
        {
            bool added;
            lock (_sync)
            {
                added = Update();
            }

            if (added)
            {
                Added?.Invoke();
            }
        }

        private bool Update()
        {
            int count = _filled.Count + _closed.Count;
            ICIdTraderAccount account = _accountProvider.CurrentLinkedAccount.Value;
            IReadOnlyList<TradePosition> open = _trading.Positions;
            IReadOnlyList<TradeDeal> deals = _trading.Deals;
            foreach (TradePosition position in open)
            {
                _positions[position.Id] = position;
            }

            foreach (TradePosition position in _positions.Values.Where(p => !_filled.ContainsKey(p.Id)))
            {
                decimal volume = position.Volume + deals.Where(d => d.PositionId == position.Id).Sum(d => d.Volume);
                _filled[position.Id] = new MarketOrderFilledBlotterItem(position.Id, position.OpenTimeUtc, position.Symbol.Name, position.TradeSide, volume,
                    position.Symbol.BaseAsset.Name, (double)position.EntryPrice, (double?)position.TakeProfit, (double?)position.StopLoss, account);
            }

            foreach (TradeDeal deal in deals)
            {
                if (!_filled.ContainsKey(deal.PositionId))
                {
                    // A position opened and closed before the feed first looked.
                    decimal volume = deals.Where(d => d.PositionId == deal.PositionId).Sum(d => d.Volume);
                    _filled[deal.PositionId] = new MarketOrderFilledBlotterItem(deal.PositionId, deal.OpenTimeUtc, deal.Symbol.Name, deal.TradeSide, volume,
                        deal.Symbol.BaseAsset.Name, (double)deal.EntryPrice, null, null, account);
                }

                if (!_closed.ContainsKey(deal.Id))
                {
                    _positions.TryGetValue(deal.PositionId, out TradePosition position);
                    bool isPartial = open.Any(p => p.Id == deal.PositionId) || deals.Any(d => d.PositionId == deal.PositionId && d.Id > deal.Id);
                    _closed[deal.Id] = new PositionClosedBlotterItem(deal.Id, deal.CloseTimeUtc, ClosedType(deal, position),
                        isPartial ? DealType.PartialClose : DealType.Close, deal.PositionId, deal.Symbol.Name, deal.TradeSide, deal.Volume,
                        deal.Symbol.BaseAsset.Name, (double)deal.ClosePrice, deal.NetProfit, (double?)position?.TakeProfit, (double?)position?.StopLoss, account);
                }
            }

            return _filled.Count + _closed.Count > count;
        }

        private static PositionClosedType ClosedType(TradeDeal deal, TradePosition position)
        {
            if (position == null)
            {
                return PositionClosedType.ClosedByUser;
            }

            bool isBuy = deal.TradeSide == TradeSide.Buy;
            bool takeProfitReached = position.TakeProfit.HasValue && (isBuy ? deal.ClosePrice >= position.TakeProfit : deal.ClosePrice <= position.TakeProfit);
            bool stopLossReached = position.StopLoss.HasValue && (isBuy ? deal.ClosePrice <= position.StopLoss : deal.ClosePrice >= position.StopLoss);
            return takeProfitReached || stopLossReached ? PositionClosedType.ClosedByProtection : PositionClosedType.ClosedByUser;
        }
    }
}
