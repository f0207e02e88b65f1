/*
 * Maps notification list items to RecyclerView view types, layouts and holder factories. Items of
 * AggregatedTradingNotificationViewModel get type 2 with the trading layout and holder. Every
 * other item falls back to type 1 with the queue layout and NotificationsRecyclerViewHolder. The
 * three lookups must agree on these two ids.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using MvvmCross.Base;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	public class NotificationItemTemplateSelector : IExtendedTemplateSelector
	{
		private const int NotificationsQueueViewModelItem = 1;
		private const int AggregatedTradingNotificationViewModelItem = 2;
		
		public int GetItemViewType(object item)
		{
			// The `is` check also matches subclasses. Any other object, including null, takes the
			// default type.
			if (item is AggregatedTradingNotificationViewModel)
			{
				return AggregatedTradingNotificationViewModelItem;
			}

			return NotificationsQueueViewModelItem;
		}

		public int GetItemLayoutId(int viewTypeId)
		{
			switch (viewTypeId)
			{
				case NotificationsQueueViewModelItem:
					return Resource.Layout.view_notification_with_delimiter;
				case AggregatedTradingNotificationViewModelItem:
					return Resource.Layout.view_trading_notification_with_delimiter;
				default:
					// Only ids 1 and 2 are valid. Any other id means a type this selector never
					// produced, and it throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch (viewType)
			{
				case NotificationsQueueViewModelItem:
					return NotificationsQueueViewHolderFactory;
				case AggregatedTradingNotificationViewModelItem:
					return AggregatedTradingNotificationViewHolderFactory;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public bool IsClickable(int viewType)
		{
			// Both known types are clickable. Any other id returns false.
			return viewType == NotificationsQueueViewModelItem || viewType == AggregatedTradingNotificationViewModelItem;
		}
		
		private MvxRecyclerViewHolder NotificationsQueueViewHolderFactory(View view, IMvxAndroidBindingContext ctx)
		{
			return new NotificationsRecyclerViewHolder(view, ctx);
		}
		
		/// <summary>
		/// Unlike the queue factory, this one is static. Both simply construct the matching holder
		/// from the inflated view and binding context.
		/// </summary>
		private static MvxRecyclerViewHolder AggregatedTradingNotificationViewHolderFactory(View view, IMvxAndroidBindingContext ctx)
		{
			return new AggregatedTradingNotificationsRecyclerViewHolder(view, ctx);
		}
	}
}
