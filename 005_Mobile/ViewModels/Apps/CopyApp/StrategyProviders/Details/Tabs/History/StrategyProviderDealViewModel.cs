/*
 * Exposes a strategy deal to the history list by forwarding each property to the wrapped deal on
 * every read. It keeps no copies and raises no change notifications of its own.
 */
using System;
using Common.Domain.Copy.StrategyProviders.Trading;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public sealed class StrategyProviderDealViewModel : ViewModelBase, IStrategyProviderDealViewModel
    {
        private readonly StrategyProviderDeal _deal;

        public StrategyProviderDealViewModel(StrategyProviderDeal deal)
        {
            _deal = deal;
        }

        public TradeSide Side => _deal.Side;

        public string SymbolName => _deal.SymbolName;

        public decimal Size => _deal.Size;

        public decimal NetPL => _deal.NetPL;

        public DateTime? OpeningTime => _deal.OpeningTime;

        public DateTime? ClosingTime => _deal.ClosingTime;
    }
}
