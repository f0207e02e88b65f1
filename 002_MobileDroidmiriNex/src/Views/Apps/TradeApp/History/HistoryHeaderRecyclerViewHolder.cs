/*
 * Builds the header row of the trade history list, where six sortable column headers each run a
 * sort command on the view model when tapped. Each header gets two one-way bindings: SortBy
 * decides whether its sort arrow shows, and SortingType decides which way the arrow points.
 * Localize fills the column titles. OnAttachedToWindow sets the title alignment of three columns.
 * The column views are found by resource id on every property access.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.ViewModels.Localization;
using Common.Domain.Trade.History;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    public class HistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IHistoryTabHeaderViewModelBase>
    {
        public HistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Only NetPnL, OpeningTime and ClosingTime are set to end alignment here; Symbol, Side
            // and Size keep whatever gravity their view has by default. Because this runs in
            // OnAttachedToWindow, it is applied again each time the holder is reattached.
            NetPnL.TitleTextGravity = ColumnContentGravity.End;
            OpeningTime.TitleTextGravity = ColumnContentGravity.End;
            ClosingTime.TitleTextGravity = ColumnContentGravity.End;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IHistoryTabHeaderViewModelBase>, IHistoryTabHeaderViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // All six headers are bound to the same SortBy and SortingType values, so every arrow
            // gets the same direction but only one is visible. For example, with SortBy = NetPnL
            // and SortingType = Descending, the NetPnL arrow shows pointing down and the other
            // five stay hidden.
            bindingSet
                .BindClick(Symbol, vm => vm.SortByTitleCommand)
                .BindClick(Side, vm => vm.SortBySideCommand)
                .BindClick(Size, vm => vm.SortBySizeCommand)
                .BindClick(NetPnL, vm => vm.SortByNetPnLCommand)
                .BindClick(OpeningTime, vm => vm.SortByOpeningTimeCommand)
                .BindClick(ClosingTime, vm => vm.SortByClosingTimeCommand)

                .BindOneWay(Symbol, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.Symbol), vm => vm.SortBy)
                .BindOneWay(Side, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.Side), vm => vm.SortBy)
                .BindOneWay(Size, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.Size), vm => vm.SortBy)
                .BindOneWay(NetPnL, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.NetPnL), vm => vm.SortBy)
                .BindOneWay(OpeningTime, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.OpeningTime), vm => vm.SortBy)
                .BindOneWay(ClosingTime, (v, value) => SetArrowVisibility(v, value, HistoryFilterSortByOptions.ClosingTime), vm => vm.SortBy)

                .BindOneWay(Symbol, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType)
                .BindOneWay(Side, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType)
                .BindOneWay(Size, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType)
                .BindOneWay(NetPnL, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType)
                .BindOneWay(OpeningTime, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType)
                .BindOneWay(ClosingTime, (v, value) => SetArrowDirection(v, value), vm => vm.SortingType);
        }

        /// <summary>
        /// Any sorting type other than Descending sets ArrowPointsToBottom to false, so the arrow
        /// points up.
        /// </summary>
        private static void SetArrowDirection(TableHeaderItemWithSortingIconView columnHeaderView, HistoryFilterSortingType value)
        {
            columnHeaderView.ArrowPointsToBottom = value == HistoryFilterSortingType.Descending;
        }

        /// <summary>
        /// The option each header is compared against is fixed in its binding lambda. At most one
        /// header matches the current SortBy, so at most one arrow is visible.
        /// </summary>
        private static void SetArrowVisibility(TableHeaderItemWithSortingIconView columnHeaderView, HistoryFilterSortByOptions value, HistoryFilterSortByOptions valueToShowArrow)
        {
            columnHeaderView.IsArrowVisible = value == valueToShowArrow;
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The Symbol title comes from an IBrokerSpecificStringsProvider resolved at call time,
            // while the other five titles come from the static LocalizedStrings.
            Symbol.TitleText = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;

            Size.TitleText = LocalizedStrings.Size;
            Side.TitleText = LocalizedStrings.Side;
            NetPnL.TitleText = LocalizedStrings.NetPL;
            OpeningTime.TitleText = LocalizedStrings.OpeningTime;
            ClosingTime.TitleText = LocalizedStrings.ClosingTime;
        }

        /// <summary>
        /// These properties do no caching, so each use calls FindViewById again. The id names must
        /// match the header layout.
        /// </summary>
        TableHeaderItemWithSortingIconView Symbol => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.Symbol);
        TableHeaderItemWithSortingIconView Size => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.Size);
        TableHeaderItemWithSortingIconView Side => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.Side);
        TableHeaderItemWithSortingIconView NetPnL => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.NetPnL);
        TableHeaderItemWithSortingIconView OpeningTime => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.OpeningTime);
        TableHeaderItemWithSortingIconView ClosingTime => FindViewById<TableHeaderItemWithSortingIconView>(Resource.Id.ClosingTime);
    }
}
