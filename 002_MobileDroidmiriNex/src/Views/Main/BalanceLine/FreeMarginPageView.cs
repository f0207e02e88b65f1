/*
 * Shows free margin, margin used, margin level and the stop-out level as text bound one field each
 * from the view model, with header captions set in Localize. It derives from BindableView, not the
 * constraint-layout base used by BalancePageView and the line itself.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Controls.BalanceLine;
using Core.Framework.Extension;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    [Register("ctrader.FreeMarginPageView")]
    public class FreeMarginPageView : BindableView<FreeMarginPageView, IFreeMarginPageViewModel>
    {
        public FreeMarginPageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Each property searches the inflated free_margin_page layout on every access and returns
        /// null before inflation.
        /// </summary>
        private TextView StopoutMarginLevelTextView => FindViewById<TextView>(Resource.Id.StopoutMarginLevelTextView);
        private TextView MarginLevelTextView => FindViewById<TextView>(Resource.Id.MarginLevelTextView);
        private TextView MarginTextView => FindViewById<TextView>(Resource.Id.MarginTextView);
        private TextView FreeMarginTextView => FindViewById<TextView>(Resource.Id.FreeMarginTextView);
        private TextView StopoutMarginLevelHeaderTextView => FindViewById<TextView>(Resource.Id.StopoutMarginLevelHeaderTextView);
        private TextView MarginLevelHeaderTextView => FindViewById<TextView>(Resource.Id.MarginLevelHeaderTextView);
        private TextView MarginHeaderTextView => FindViewById<TextView>(Resource.Id.MarginHeaderTextView);
        private TextView FreeMarginHeaderTextView => FindViewById<TextView>(Resource.Id.FreeMarginHeaderTextView);

        protected override int LayoutId => Resource.Layout.free_margin_page;

        /// <summary>
        /// The bindings carry preformatted text only. No colour or visibility depends on these
        /// values here.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FreeMarginPageView, IFreeMarginPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each value view is paired with the header of the same name in Localize, so renaming
            // an id means updating both places.
            bindingSet.BindText(FreeMarginTextView, vm => vm.FreeMargin);
            bindingSet.BindText(MarginTextView, vm => vm.MarginUsed);
            bindingSet.BindText(MarginLevelTextView, vm => vm.MarginLevel);
            bindingSet.BindText(StopoutMarginLevelTextView, vm => vm.MarginStopoutLevel);
        }

        /// <summary>
        /// Captions come from the shared string table and are assigned once per Localize call, not
        /// kept up to date by bindings.
        /// </summary>
        protected override void Localize()
        {
            FreeMarginHeaderTextView.Text = MobileStrings.FreeMargin;
            MarginHeaderTextView.Text = MobileStrings.MarginUsed;
            MarginLevelHeaderTextView.Text = MobileStrings.MarginLevel;
            StopoutMarginLevelHeaderTextView.Text = MobileStrings.StopOut;
        }
    }
}
