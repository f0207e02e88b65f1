/*
 * Full-screen fragment that lists chart options. It finds the recycler view in its layout and has
 * it build a ChartOptionRecyclerViewHolder for each row. The list's items are bound to the page
 * view model's options list.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.Droid.miriNex.Views.Chart.Options
{
	public class ChartOptionListView : BaseFullScreenFragment<IChartOptionsPageViewModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_chart_options;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IChartOptionsPageViewModel>, IChartOptionsPageViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var optionsListView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.fragment_chart_options_list_view);
			// Each row gets a holder that binds one option's name and switch.
			optionsListView.SetViewHolderCreator((itemView, context) => new ChartOptionRecyclerViewHolder(itemView, context));
			bindingSet.BindItemsSource(optionsListView, vm => vm.ChartOptionListViewModel.OptionsList);
		}
	}
}
