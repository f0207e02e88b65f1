/*
 * Shows an account's balance, equity, net profit and gross profit, each under a header whose
 * second line reads (USD). CreateBindings ties the four value text views to the view model, and
 * the two profit views also take their text color from the view model's sign properties through
 * ProfitSignToColorConverter. Localize fills the headers separately, from MobileStrings and from a
 * broker-specific strings provider. Every view is found by resource id each time its property is
 * read, so no view reference is kept between calls.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Trading.Positions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    /// <summary>
    /// Gives the class the Java name in the attribute, which layout XML can use to declare this
    /// view.
    /// </summary>
    [Register("ctrader.BalanceInUsdPageView")]
    public class BalanceInUsdPageView : BindableConstraintView<BalanceInUsdPageView, IBalanceInUsdPageViewModel>
    {
        /// <summary>
        /// The (Context, IAttributeSet) signature is the one Android calls when it inflates the
        /// view from XML.
        /// </summary>
        public BalanceInUsdPageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.MainMenu_BalanceLine_BalanceInUsdPageView;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BalanceInUsdPageView, IBalanceInUsdPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Net and gross profit each get two bindings on the same text view: one sets the
            // formatted text, the other converts the sign into a color resource id for that text.
            bindingSet
                .BindText(BalanceValue, vm => vm.Balance)
                .BindText(EquityValue, vm => vm.Equity)
                .BindText(NetProfitValueTextView, vm => vm.NetProfit)
                .BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfitSign, Converters.ProfitSignToColorConverter.Instance)
                .BindText(GrossProfitValueTextView, vm => vm.GrossProfit)
                .BindTextColorResourceId(GrossProfitValueTextView, vm => vm.GrossProfitSign, Converters.ProfitSignToColorConverter.Instance);
        }

        protected override void Localize()
        {
            // Environment.NewLine moves (USD) onto its own line, so a localized Balance string
            // shows as Balance with (USD) beneath it.
            BalanceHeader.Text = $"{MobileStrings.Balance}{Environment.NewLine}(USD)";
            EquityHeader.Text = $"{MobileStrings.Equity}{Environment.NewLine}(USD)";
            NetProfitHeader.Text = $"{MobileStrings.BalanceLine_NetPL}{Environment.NewLine}(USD)";

            // The provider is resolved from the root resolver on every Localize call, not held in
            // a field, and only the gross profit header reads from it.
            var brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            GrossProfitHeader.Text = $"{brokerSpecificStringsProvider.BalanceLine_GrossPnL}{Environment.NewLine}(USD)";
        }

        private TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_NetPLValueTextView);
        private TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_GrossPLValueTextView);
        private TextView BalanceValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_BalanceValueTextView);
        private TextView EquityValue => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_EquityValueTextView);

        private TextView BalanceHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_BalanceHeaderTextView);
        private TextView EquityHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_EquityHeaderTextView);
        private TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_NetPLHeaderTextView);
        private TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.MainMenu_BalanceLine_BalanceInUsdPage_GrossPLHeaderTextView);
    }
}
