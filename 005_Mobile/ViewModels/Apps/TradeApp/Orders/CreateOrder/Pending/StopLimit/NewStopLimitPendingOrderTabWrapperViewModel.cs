/*
 * The stop limit tab is the pending order base with true for the flag after send, plus a content
 * model for the limit range. The content's errors are added to the base's, so an error in either
 * counts. The base reads its limit range from that content.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public sealed class NewStopLimitPendingOrderTabWrapperViewModel : PendingOrderTabViewModelBase, IViewModelWithValidation
    {
        public NewStopLimitPendingOrderTabWrapperViewModel(ISymbol symbol, TradeSide tradeSide, SymbolQuotesViewModel quotes, Action<NewOrderRequest> send, Func<DateTime> nowInUserZone,
            TradeServices services, SymbolDailyStatistics statistics)
            : base(symbol, tradeSide, quotes, send, true, nowInUserZone, services, statistics)
        {
        }

        public override string Title => "Stop Limit";

        protected override OrderType OrderType => OrderType.StopLimit;

        /// <summary>
        /// Created with the tab and never replaced, so Errors and LimitRange always read the same
        /// instance.
        /// </summary>
        public StopLimitContentViewModel Content { get; } = new StopLimitContentViewModel();

        public ValidationErrors Errors => Content.Errors;

        protected override bool HasErrors => base.HasErrors || Content.Errors.HasErrors;

        protected override decimal? LimitRange => Content.LimitRange;
    }
}
