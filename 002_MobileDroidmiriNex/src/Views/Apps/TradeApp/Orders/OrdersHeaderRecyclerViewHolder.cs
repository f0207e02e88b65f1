/*
 * Fills the orders list's column header row with localized captions. The symbol caption comes from
 * a broker-specific strings provider, and the other captions come from the shared mobile strings.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Common.Domain.Application;
using Mobile.ViewModels.Localization;
using LocalizedStrings = Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
	public class OrdersHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IOrdersTabViewModel>
	{
		#region Constructors

		public OrdersHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
			: base(itemView, context) { }

		#endregion

		#region Base Members

		protected override void Localize(View view)
		{
			base.Localize(view);
			// The provider is resolved from the root container on every call rather than held by
			// the holder.
			view.FindViewById<TextView>(Resource.Id.ColumnHeader0TextView).Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
			view.FindViewById<TextView>(Resource.Id.ColumnHeader1TextView).Text = LocalizedStrings.MobileStrings.Size;
			view.FindViewById<TextView>(Resource.Id.ColumnHeader2TextView).Text = LocalizedStrings.MobileStrings.Side;
			// The price-position header carries the Distance caption, matching the distance value
			// that the row holder binds into its own price column.
			view.FindViewById<TextView>(Resource.Id.PositionHeaderPriceTextView).Text = LocalizedStrings.MobileStrings.Distance;
			// The null-conditional call leaves layouts without an entry-time header untouched,
			// like the optional entry-time cell in the row holder.
			view.FindViewById<TextView>(Resource.Id.ColumnHeader33TextView)?.SetText(LocalizedStrings.MobileStrings.EntryTime);
		}
		#endregion
	}
}
