/*
 * Shows one notification as a row in a recycler list: the view model's CurrentNotification
 * supplies the caption and description for two text views, and tapping the row runs CloseCommand.
 * The binding set comes from the base holder, so this class only finds the views and declares the
 * bindings.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public class NotificationsRecyclerViewHolder : BaseRecyclerViewHolder<NotificationsQueueViewModel>
    {
        public NotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NotificationsQueueViewModel>, NotificationsQueueViewModel> bindingSet)
        {
            var headline = view.FindViewById<TextView>(Resource.Id.CurrentText);
            var text = view.FindViewById<TextView>(Resource.Id.TextView);

            bindingSet.BindText(headline, vm => vm.CurrentNotification.Caption);
            bindingSet.BindText(text, vm => vm.CurrentNotification.Description);

            // The click is bound on ItemView, the row's root, not on either text view, so a tap
            // anywhere on the row reaches CloseCommand.
            bindingSet.BindClickAndEnability(ItemView, model => model.CloseCommand);
        }
    }  
}
