/*
 * Header row of the followers list. It fills its three column titles from localized strings and
 * has no data bindings.
 */
using Android.Widget;

using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using static Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowerHeaderRecyclerViewHolder : BaseRecyclerViewHolder<ICopyingTabViewModel>
    {
        public FollowerHeaderRecyclerViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            // These labels are set once during localization, so the header text does not change
            // with the view model.
            view.FindViewById<TextView>(strategyHeaderName).Text = MobileStrings.Strategy;
            view.FindViewById<TextView>(equityHeader).Text = MobileStrings.CurrentEquity;
            view.FindViewById<TextView>(roiHeader).Text = MobileStrings.AllTimeRoi;
        }
    }
}
