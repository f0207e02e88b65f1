/*
 * Binds one order row to its view model with MvvmCross fluent bindings. It shows the symbol, size,
 * side and type icon, distance, symbol state icon and an optional entry time. It also routes taps
 * on the cancel icon and on the whole row to the view model's commands.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
	public class OrdersRecyclerViewHolder : BaseRecyclerViewHolder<IOrderViewModel>
	{
		#region Constructors

		public OrdersRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
			: base(itemView, context)
		{
		}

		#endregion

		#region Base Members

		protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IOrderViewModel>, IOrderViewModel> bindingSet)
		{
			bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.OrderSymbolNameTextView), vm => vm.SymbolName);
			// Binds through FormattedSize.Value rather than FormattedSize itself, so the text
			// follows the wrapped value.
			bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.OrderSizeTextView), vm => vm.FormattedSize.Value);
			bindingSet.BindImageResourceFromId(view.FindViewById<ImageView>(Resource.Id.OrderSideAndTypeImageView), vm => vm.TradeSideAndOrderType, TradeSideAndOrderTypeToImageIdConverter.Instance);
			// The format "{0:n1}" goes to the converter as its parameter, asking for one decimal
			// with digit grouping.
			bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.OrderNetProfitTextView), vm => vm.Distance, ValueToFormattedStringOrDashConverter.Instance, "{0:n1}");
			bindingSet.BindImageResourceFromId(view.FindViewById<ImageView>(Resource.Id.OrderSymbolStatusImageView), vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);
			var entryTimeTextView = view.FindViewById<TextView>(Resource.Id.OrderEntryTimeTextView);
			// FindViewById returns null when the inflated layout has no entry-time view, so the
			// binding is added only when that view exists.
			if (entryTimeTextView != null)
				bindingSet.BindText(entryTimeTextView, vm => (object)vm.OpenTime.Value, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
			
			// The same cancel icon gets both a single-click and a double-click binding; only the
			// single-tap command also drives its enabled state.
			bindingSet.BindSingleClickAndEnability(view.FindViewById<ImageView>(Resource.Id.OrderCancelOrderImageView), vm => vm.CancelOrderSingleTapCommand);
			bindingSet.BindDoubleClick(view.FindViewById<ImageView>(Resource.Id.OrderCancelOrderImageView), vm => vm.CancelOrderDoubleTapCommand);
			// The whole row view is bound to the modify command, in addition to the cancel icon's
			// own handlers.
			bindingSet.BindClickAndEnability(view, vm => vm.ModifyPendingOrderCommand);
		}

		#endregion
	}
}
