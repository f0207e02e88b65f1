/*
 * Exposes the child views of a deal-detail row, which shows an icon, currency, value and
 * description, over a layout inflated by ConstraintViewBase from LayoutId. Every accessor runs
 * FindViewById again each time it is read, so nothing is cached.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    [global::Android.Runtime.Register("ctrader.DealDetailsOneParameterWithIconView")]
    public class DealDetailsOneParameterWithIconView : ConstraintViewBase
    {
        public DealDetailsOneParameterWithIconView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.DealDetailsOneParameterWithIconViewLayout;

        /// <summary>
        /// Returns null if the inflated layout has no child with this id, and the same holds for
        /// the labels below.
        /// </summary>
        public ImageView IconImageView => FindViewById<ImageView>(Resource.Id.IconImageView);

        public TextView CurrencyLabel => FindViewById<TextView>(Resource.Id.CurrencyLabel);

        public TextView ValueLabel => FindViewById<TextView>(Resource.Id.ValueLabel);

        public TextView DescriptionLabel => FindViewById<TextView>(Resource.Id.DescriptionLabel);
    }
}
