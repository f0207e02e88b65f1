/*
 * Shows one trader rank row: the rank name and commission as text, plus a selection image whose
 * visibility follows IsSelected. Each row is bound to its own ITraderRankViewModel, so the
 * selected mark changes with that view model's flag, not with any state kept in the holder.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
	public class RanksCollectionItemRecyclerViewHolder : BaseRecyclerViewHolder<ITraderRankViewModel>
	{
		public RanksCollectionItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
		    : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITraderRankViewModel>, ITraderRankViewModel> bindingSet)
		{
			var nameTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.prop_firm_name);
			bindingSet.BindText(nameTextView, vm => vm.Name);

			var commissionTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.prop_firm_annual_amount);
			bindingSet.BindText(commissionTextView, vm => vm.Commission);

			var selectionImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.prop_firm_selected);
			// Going by its name, the converter hides an unselected mark as Invisible, which in
			// Android keeps the image's space in the layout.
			bindingSet.BindVisibility(selectionImageView, vm => vm.IsSelected, TrueToVisibleFalseToInvisibleConverter.Instance);
		}
	}
}
