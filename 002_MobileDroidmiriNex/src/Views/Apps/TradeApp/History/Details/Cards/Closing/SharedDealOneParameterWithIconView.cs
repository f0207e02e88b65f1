/*
 * Gives typed access to one parameter tile of the shareable deal card, with its icon, title, value
 * and description. SharedDealView fills these children by id from the layout that LayoutId names.
 * Each property looks up its child on every read.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing
{
    [global::Android.Runtime.Register("ctrader.SharedDealOneParameterWithIconView")]
    public class SharedDealOneParameterWithIconView : ConstraintViewBase
    {
        public SharedDealOneParameterWithIconView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.SharedDealOneParameterWithIconViewLayout;

        public ImageView IconImageView => FindViewById<ImageView>(Resource.Id.SharedDealIcon);

        /// <summary>
        /// SharedDealView writes localized names here, or the view model's volume display name for
        /// the volume tile.
        /// </summary>
        public TextView TitleLabel => FindViewById<TextView>(Resource.Id.SharedDealTitle);

        public TextView ValueLabel => FindViewById<TextView>(Resource.Id.SharedDealValue);

        public TextView DescriptionLabel => FindViewById<TextView>(Resource.Id.SharedDealDescriptionLabel);
    }
}
