/*
 * Wraps one closed trade deal as a history row. The size text and the opening and closing times
 * are worked out once in the constructor through the trade services and kept as value wrappers.
 * Name, side, size and result read the deal on each access. The command asks the services to open
 * the deal.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// A closed deal's row of the history.
    /// </summary>
    public sealed class DealViewModel : ViewModelBase, IDealViewModel
    {
        private readonly TradeDeal _deal;

        public DealViewModel(TradeDeal deal, TradeServices services)
        {
            _deal = deal;
            // Every row starts with a tradable status, and nothing here updates it.
            SymbolStatus = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<ISymbolStatusViewModel>(new SymbolStatusViewModel(SymbolState.Tradable));
            FormattedSize = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<string>(services.FormatVolume(deal.Symbol, deal.Volume));
            OpeningTime = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<DateTime?>(services.ToUserTime(deal.OpenTimeUtc));
            ClosingTime = new Mobile.ViewModels.Controls.SizeControl.ValueViewModel<DateTime?>(services.ToUserTime(deal.CloseTimeUtc));
            ShowDealDetailsCommand = new MobileCommand(() => services.ShowDeal(deal));
        }

        public string SymbolName => _deal.Symbol.Name;

        public IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        public TradeSide Side => _deal.TradeSide;

        public IValueViewModel<string> FormattedSize { get; }

        public decimal Size => _deal.Volume;

        /// <summary>
        /// Math.Round to two digits uses banker's rounding: 1.005 becomes 1.00 and 1.015 becomes
        /// 1.02. The history sums add up these rounded values.
        /// </summary>
        public decimal NetPL => Math.Round(_deal.NetProfit, 2);

        public IValueViewModel<DateTime?> OpeningTime { get; }

        public IValueViewModel<DateTime?> ClosingTime { get; }

        public IMobileCommand ShowDealDetailsCommand { get; }
    }
}
