/*
 * A title bar for a strategy provider that shows the bound Title next to Demo and Live badges.
 * Each badge is visible according to the view model's IsDemo or IsLive flag. The badge captions
 * are not bound; Localize fills them from localized strings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("ctrader.StrategyProviderTitleView")]
    public class StrategyProviderTitleView
        : BindableView<StrategyProviderTitleView, IStrategyProviderTitleViewModel>
    {
        /// <summary>
        /// Passing a null attribute set lets this view be created from code as well as from XML.
        /// </summary>
        public StrategyProviderTitleView(Context context) : base(context, null)
        {
        }

        public StrategyProviderTitleView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderTitleView, IStrategyProviderTitleViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            var demoTextView = FindViewById<TextView>(2131231782);
            var liveTextView = FindViewById<TextView>(2131231783);
            var titleTextView = FindViewById<TextView>(2131231784);

            // IsDemo and IsLive are bound separately, so the view model alone decides whether
            // none, one or both badges are visible.
            bindingSet
                .BindVisibility(demoTextView, vm => vm.IsDemo)
                .BindVisibility(liveTextView, vm => vm.IsLive)
                .BindText(titleTextView, vm => vm.Title);
        }

        /// <summary>
        /// Localize reuses the badge ids from CreateBindings but sets only Text, so visibility
        /// stays under binding control.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            
            FindViewById<TextView>(2131231782).Text = MobileStrings.Demo;
            FindViewById<TextView>(2131231783).Text = MobileStrings.Live;
        }

        #region Overrides of BaseLayout

        protected override int LayoutId => 2131427534;

        #endregion
    }
}
