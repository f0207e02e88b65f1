/*
 * Binds one affected-symbol row: the name and description texts, with the whole item view acting
 * as the trigger for ShowSymbolOverviewCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
	public class AffectedSymbolViewHolder : BaseRecyclerViewHolder<AffectedSymbolItemViewModel>
	{
		public AffectedSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AffectedSymbolItemViewModel>, AffectedSymbolItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Binding to ItemView makes the entire row respond to taps, not only the texts. The
			// row's enabled state is bound from the same command.
			bindingSet
				.BindText(NameTextView, vm => vm.Name)
				.BindText(DescriptionTextView, vm => vm.Description)
				.BindClickAndEnability(ItemView, vm => vm.ShowSymbolOverviewCommand);
		}

		private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);
		private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);
	}
}
