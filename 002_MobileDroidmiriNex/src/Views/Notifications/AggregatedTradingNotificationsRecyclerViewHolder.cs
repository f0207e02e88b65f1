/*
 * Binds an aggregated trading notification row. Two sections, for filled orders and for errors,
 * are shown only when there is something to report, and each displays its count through a
 * localized format string. Tapping anywhere on the row runs the close command. A queue indicator
 * and a spacer take turns depending on whether several notifications are aggregated. The caption
 * and description always come from the first notification.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	public class AggregatedTradingNotificationsRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>
	{
		public AggregatedTradingNotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
			: base(itemView, context)
		{
		}
		
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>, IAggregatedTradingNotificationViewModel> bindingSet)
        {
            var succeededLayout = view.FindViewById<LinearLayout>(Resource.Id.tradingNotificationSucceededLayout);
            // The filled-orders section is removed from layout (Gone) when there are no succeeded
            // orders, so its space collapses rather than staying blank.
            bindingSet.BindVisibility(succeededLayout, vm => vm.HasSucceededOrders, TrueToVisibleFalseToGoneConverter.Instance);
            
            var succeededCountLabel = view.FindViewById<TextView>(Resource.Id.tradingNotificationSucceededCountLabel);
            // The count is the value formatted by StringFormatConverter, and the localized
            // TradingNotification_OrdersFilled text is passed as the format parameter.
            bindingSet.BindText(succeededCountLabel, vm => vm.SucceededOrdersCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_OrdersFilled);
            
            var errorsLayout = view.FindViewById<LinearLayout>(Resource.Id.tradingNotificationErrorsLayout);
            bindingSet.BindVisibility(errorsLayout, vm => vm.HasErrors, TrueToVisibleFalseToGoneConverter.Instance);
            
            var errorsCountLabel = view.FindViewById<TextView>(Resource.Id.tradingNotificationErrorsCountLabel);
            bindingSet.BindText(errorsCountLabel, vm => vm.ErrorsCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_Errors);
            
            // The whole item view, not one button, is bound to CloseCommand, so a tap anywhere
            // dismisses the notification.
            bindingSet.BindClickAndEnability(ItemView, model => model.CloseCommand);

            var aggregationLayout = view.FindViewById<LinearLayout>(Resource.Id.tradingQueueLayout);
            // The queue layout and the spacer below are bound to the same flag with opposite
            // visibility. With multiple notifications the queue shows and the spacer hides, and
            // with a single one it is the other way round.
            bindingSet.BindVisibility(aggregationLayout, model => model.HasMultipleNotifications);
            var spacerAggregation = view.FindViewById(Resource.Id.tradingNotificationSpacerAggregation);
            bindingSet.BindInvertedVisibility(spacerAggregation, model => model.HasMultipleNotifications);
            var caption = view.FindViewById<TextView>(Resource.Id.header);
            // The text comes only from FirstNotification, so with several aggregated notifications
            // the row shows the first one's caption and description.
            bindingSet.BindText(caption, vm => vm.FirstNotification.Caption);
            
            var description = view.FindViewById<TextView>(Resource.Id.notificationDescription);
            bindingSet.BindText(description, vm => vm.FirstNotification.Description);
        }
	}
}
