/*
 * Shows one broker row in the followers list. The row displays the broker name and a plant status
 * title, and a dedicated click area runs the info tooltip command. Each view property below calls
 * FindViewById again on every access, so the views exist only while this holder's layout is
 * inflated.
 */
using System.Linq.Expressions;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using static Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class BrokerViewHolder : BaseRecyclerViewHolder<IBrokerViewModel>
    {
        public BrokerViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private Android.Widget.TextView BrokerNameTextView
            => FindViewById<Android.Widget.TextView>(brokerNameTextView);

        private Android.Widget.TextView PlantStatusTitleTextView
            => FindViewById<Android.Widget.TextView>(plantStatusTitleTextView);

        private Android.Views.View ClickAreaView
            => FindViewById<Android.Views.View>(clickAreaView);

        protected override void CreateBindings(Android.Views.View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerViewModel>, IBrokerViewModel> bindingSet)
        {
            // The base bindings are created first, and then this row adds its own bindings to the
            // same set.
            base.CreateBindings(view, bindingSet);

            // The click area, not the whole row, carries the tooltip command, so a tap elsewhere
            // on the row does nothing here.
            bindingSet
                .BindClickAndEnability(ClickAreaView, vm => vm.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.Name)
                .BindText(PlantStatusTitleTextView, vm => vm.PlantStatusTitle);
        }
    }
}
