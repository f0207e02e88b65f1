/*
 * Binds one row of the period selector list. The row shows the item text, marks the root
 * constraint layout as selected, and swaps the star image depending on whether the item is a
 * favourite. There are two click targets: the star area runs the toggle-favourite command, and the
 * text runs the apply command. Each child view is looked up by id on every property access rather
 * than cached.
 */
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Settings.Period;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public class PeriodSelectorRecyclerViewHolder : BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>
	{
		public PeriodSelectorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>, IPeriodSelectorItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			bindingSet.BindText(TextView, vm => vm.Text)
				.BindProperty(ConstraintLayout, v => v.Selected, vm => vm.IsSelected)
				.BindDrawableId(StarImage, vm => vm.IsFavorite, value => value ? 2131165963 : 2131165960)
				.BindClickAndEnability(FavoriteClickableArea, vm => vm.ToggleIsFavoriteCommand)
				.BindClickAndEnability(TextView, vm => vm.ApplyCommand);
		}

		/// <summary>
		/// Looked up through FindViewById on every access; nothing is cached between bindings.
		/// </summary>
		private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(2131232845);

		private TextView TextView => FindViewById<TextView>(2131232847);

		private Android.Widget.ImageView StarImage => FindViewById<Android.Widget.ImageView>(2131232846);

		private View FavoriteClickableArea => FindViewById<View>(2131232844);
	}
}
