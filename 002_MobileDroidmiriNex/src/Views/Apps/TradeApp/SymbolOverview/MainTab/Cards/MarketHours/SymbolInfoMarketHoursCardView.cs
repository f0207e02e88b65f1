/*
 * Shows a symbol's market hours card: a list of trade sessions, an optional holiday list, and
 * optional last-trade and expiration date rows. OnLayoutReady first gives both recycler views
 * their row holder factories. CreateBindings then feeds the views the sessions and holidays
 * collections and passes each date row its own view model. Visibility comes from the view model:
 * each date row hides when its view model is null, and the holiday title and list share the
 * HasHolidays flag. Localize fills the two fixed titles.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    [Register("ctrader.SymbolInfoMarketHoursCardView")]
    public sealed class SymbolInfoMarketHoursCardView : BindableView<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel>
    {
        // Constructors

        public SymbolInfoMarketHoursCardView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
        
        #region Overrides

        protected override int LayoutId => Resource.Layout.SymbolInfoMarketHoursCardView_layout;

        /// <summary>
        /// Each recycler gets a factory for its own row type: sessions use the trading-interval
        /// holder, and holidays use the holiday holder. NotNull wraps each lookup before the
        /// factory is set.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            
            HoursRecyclerView.NotNull()
                .SetViewHolderCreator((view, context) => new SymbolInfoTradingIntervalItemViewHolderCreator(view, context));
            
            HolidaysRecyclerView.NotNull()
                .SetViewHolderCreator((view, context) => new SymbolInfoHolidayViewHolderCreator(view, context));
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindItemsSource(HoursRecyclerView, vm => vm.TradeSessions);
            bindingSet.BindItemsSource(HolidaysRecyclerView, vm => vm.Holidays);

            // The same LastTradeDate value drives both the row's data context and its visibility.
            // A null value passes through the null-to-gone converter and hides the row, so it
            // takes no space, and a non-null view model shows it.
            bindingSet.BindDataContext(LastTradeDate, vm => vm.LastTradeDate)
                .BindVisibility(LastTradeDate, vm => vm.LastTradeDate, NullToGoneNotNullToVisibleConverter.Instance);

            bindingSet.BindDataContext(ExpirationDate, vm => vm.ExpirationDate)
                .BindVisibility(ExpirationDate, vm => vm.ExpirationDate, NullToGoneNotNullToVisibleConverter.Instance);
            
            // The title and the list are bound to the same flag, so they appear and disappear
            // together; when there are no holidays, neither is shown.
            bindingSet.BindVisibility(HolidaysTextView, vm => vm.HasHolidays);
            bindingSet.BindVisibility(HolidaysRecyclerView, vm => vm.HasHolidays);
        }

        /// <summary>
        /// Only the two fixed titles are set in code; the date rows take their titles from their
        /// own view models.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            TitleTextView.Text = MobileStrings.MarketHours;
            HolidaysTextView.Text = MobileStrings.Holidays;
        }

        #endregion

        #region Views

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.marketHours_cardView_titleTextView);
        
        private TextView HolidaysTextView => FindViewById<TextView>(Resource.Id.marketHours_cardView_holidays_titleTextView);
        
        private DecoratedRecyclerView HoursRecyclerView => FindViewById<DecoratedRecyclerView>(
            Resource.Id.marketHours_cardView_hours_recyclerView);

        private DecoratedRecyclerView HolidaysRecyclerView => FindViewById<DecoratedRecyclerView>(
            Resource.Id.marketHours_cardView_holidays_recyclerView);

        private MarketHoursFuturesRowView LastTradeDate => FindViewById<MarketHoursFuturesRowView>(
            Resource.Id.marketHours_cardView_lastTradeDate);

        private MarketHoursFuturesRowView ExpirationDate => FindViewById<MarketHoursFuturesRowView>(
            Resource.Id.marketHours_cardView_expirationDate);

        #endregion
    }
}
