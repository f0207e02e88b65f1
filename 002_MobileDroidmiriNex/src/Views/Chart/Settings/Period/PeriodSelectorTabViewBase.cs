/*
 * Shared fragment for the period selector tabs. It uses one fixed layout, installs the row holder
 * on its recycler view, and binds the list items and the scroll index to the tab view model.
 */
using Android.Views;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Settings.Period;
using MvvmCross.Binding.BindingContext;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
	public abstract class PeriodSelectorTabViewBase : TabFragment<PeriodSelectorTabViewModelBase>
	{
		protected override int LayoutId => 2131427817;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<PeriodSelectorTabViewModelBase>, PeriodSelectorTabViewModelBase> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The view holder creator is installed before the items source is bound, so every row
			// built from the items is a PeriodSelectorRecyclerViewHolder.
			DecoratedRecyclerView.NotNull().SetViewHolderCreator((itemView, context) => new PeriodSelectorRecyclerViewHolder(itemView, context));
			bindingSet
				.BindItemsSource(DecoratedRecyclerView, vm => vm.Items)
				.BindIndexToScroll(DecoratedRecyclerView, vm => vm.IndexToScroll);
		}

		/// <summary>
		/// Resolved from the fragment's root view on each access.
		/// </summary>
		private DecoratedRecyclerView DecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(2131232848);
		
		public bool DoNotMoveRegion => throw new System.InvalidOperationException();
	}
}
