/*
 * Shows one futures setting as a title–value row, binding its two text views to the Title and
 * Value of its view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.MarketHours
{
    /// <summary>
    /// The only constructor takes attributes, so this row is meant to be inflated from XML, as the
    /// market-hours card does when it finds its rows by id.
    /// </summary>
    [Register("ctrader.MarketHoursFuturesRowView")]
    public sealed class MarketHoursFuturesRowView : BindableView<MarketHoursFuturesRowView, ISymbolFuturesSettingsValueViewModel>
    {
        // Constructors

        public MarketHoursFuturesRowView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }
        
        #region Overrides

        protected override int LayoutId => Resource.Layout.MarketHoursFuturesRowView_layout;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MarketHoursFuturesRowView, ISymbolFuturesSettingsValueViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The chained call adds the second text binding to the same set, so both texts share
            // the row's data context and switch together when it changes.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(ValueTextView, vm => vm.Value);
        }

        #endregion

        #region Views

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.marketHours_futures_titleTextView);
        
        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.marketHours_futures_valueTextView);

        #endregion
    }
}
