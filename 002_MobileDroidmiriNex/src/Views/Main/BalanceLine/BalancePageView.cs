/*
 * Displays balance, equity and net and gross profit as text taken from the view model. Both profit
 * values are coloured by their sign through a converter that yields a colour resource id. Header
 * captions are filled in Localize instead of through bindings. The gross-profit caption comes from
 * a broker-specific provider rather than the shared string table.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Common.Domain.Application;
using Common.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Localization;
using Core.Framework.Extension;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Register("ctrader.BalancePageView")]
    public class BalancePageView : BindableConstraintView<BalancePageView, IBalancePageViewModel>
    {
        public BalancePageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Each lookup hits the view tree on every access, so these work only after the
        /// balance_page layout has been inflated.
        /// </summary>
        private TextView NetProfitValueTextView => FindViewById<TextView>(Resource.Id.NetProfitValueTextView);
        private TextView GrossProfitValueTextView => FindViewById<TextView>(Resource.Id.GrossProfitValueTextView);
        private TextView BalanceValue => FindViewById<TextView>(Resource.Id.BalanceValue);
        private TextView EquityValue => FindViewById<TextView>(Resource.Id.EquityValue);
        private TextView BalanceHeader => FindViewById<TextView>(Resource.Id.BalanceHeader);
        private TextView EquityHeader => FindViewById<TextView>(Resource.Id.EquityHeader);
        private TextView NetProfitHeader => FindViewById<TextView>(Resource.Id.NetProfitHeader);
        private TextView GrossProfitHeader => FindViewById<TextView>(Resource.Id.GrossProfitHeader);

        protected override int LayoutId => Resource.Layout.balance_page;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BalancePageView, IBalancePageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(BalanceValue, vm => vm.Balance);
            bindingSet.BindText(EquityValue, vm => vm.Equity);

            bindingSet.BindText(NetProfitValueTextView, vm => vm.NetProfit);
            // The sign is bound instead of the value, so the text colour changes only when the
            // profit crosses between signs.
            bindingSet
                .BindTextColorResourceId(NetProfitValueTextView, vm => vm.NetProfitSign, ProfitSignToColorConverter.Instance);

            bindingSet.BindText(GrossProfitValueTextView, vm => vm.GrossProfit);
            bindingSet
                .BindTextColorResourceId(GrossProfitValueTextView, vm => vm.GrossProfitSign, ProfitSignToColorConverter.Instance);
        }

        /// <summary>
        /// Captions are set directly and not bound, so they change only when Localize runs again.
        /// </summary>
        protected override void Localize()
        {
            BalanceHeader.Text = MobileStrings.Balance;
            EquityHeader.Text = MobileStrings.Equity;
            NetProfitHeader.Text = MobileStrings.BalanceLine_NetPL;

            // The provider is resolved from the global container on every call, so it must be
            // registered before this view localizes.
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            GrossProfitHeader.Text = brokerSpecificStringsProvider.BalanceLine_GrossPnL;
        }
    }
}
