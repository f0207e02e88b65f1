/*
 * Binds one partner transaction row to an ITransactionViewModel, turning id, date and type into
 * text through converters and showing the ready-made amount string and note directly. The id
 * column is optional, while the date, type, amount and comment views must exist in the layout.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TradeWatch.Transactions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
	public class PartnerTransactionCollectionRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionViewModel>
	{
		public PartnerTransactionCollectionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
		    : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITransactionViewModel>, ITransactionViewModel> bindingSet)
		{
			var id = view.FindViewById<Android.Widget.TextView>(Resource.Id.id);
			// Only the id view is null-checked, so layouts without an id column can reuse this
			// holder.
			if (id != null)
				bindingSet.BindText(id, vm => vm.TransactionId, LongToStringConverter.Instance);
			bindingSet
				.BindText(view.FindViewById<Android.Widget.TextView>(Resource.Id.date), vm => vm.ChangeBalanceDateTime, StringFormatConverter.Instance, "{0:dd/MM/yy}")
				.BindText(view.FindViewById<Android.Widget.TextView>(Resource.Id.type), vm => vm.TransactionType, ObjectToStringConverter.Instance)
				.BindText(view.FindViewById<Android.Widget.TextView>(Resource.Id.amount), vm => vm.AmountString)
				.BindText(view.FindViewById<Android.Widget.TextView>(Resource.Id.comment), vm => vm.Note);
		}
	}
}
