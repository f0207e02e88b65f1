/*
 * Shows the current trading sessions as a prefix and a session list in two text views, plus a time
 * value, all bound as text from the view model. The single static caption is set in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;
using Core.Framework.Extension;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Register("ctrader.TradingSessionsPageView")]
    public class TradingSessionsPageView : BindableView<TradingSessionsPageView, ITradingSessionsPageViewModel>
    {
        public TradingSessionsPageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.trading_sessions_page;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TradingSessionsPageView, ITradingSessionsPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The generic arguments are spelled out, and each target view is looked up once while
            // the bindings are built instead of through cached properties.
            bindingSet.BindText<TradingSessionsPageView, ITradingSessionsPageViewModel>(FindViewById<TextView>(Resource.Id.TradingSessionLeftPart), vm => vm.TradingSessionsPrefix);
            // Prefix and sessions are split into separate views, so the layout can style the left
            // and right parts differently.
            bindingSet.BindText<TradingSessionsPageView, ITradingSessionsPageViewModel>(FindViewById<TextView>(Resource.Id.TradingSessionRightPart), vm => vm.TradingSessions);
            bindingSet.BindText<TradingSessionsPageView, ITradingSessionsPageViewModel>(FindViewById<TextView>(Resource.Id.TimeValue), vm => vm.Time);
        }

        protected override void Localize()
        {
            // The Time caption view is looked up on each Localize call and must exist in
            // trading_sessions_page, or this throws.
            FindViewById<TextView>(Resource.Id.Time).Text = MobileStrings.Time;
        }
    }
}
