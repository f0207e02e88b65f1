/*
 * Row holder for one chart option: it binds the option's name to a text view and its selected
 * state to a switch.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.Droid.miriNex.Views.Chart.Options
{
	public class ChartOptionRecyclerViewHolder : BaseRecyclerViewHolder<IChartOptionViewModel>
	{
		public ChartOptionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		/// <summary>
		/// Both child views are looked up in the row's item view on each access.
		/// </summary>
		private TextView NameTextView => FindViewById<TextView>(Resource.Id.chart_option_name);
		private SwitchCompat Switch => FindViewById<SwitchCompat>(Resource.Id.chart_option_switch);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IChartOptionViewModel>, IChartOptionViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			bindingSet.BindText(NameTextView, vm => vm.Name)
				.BindChecked(Switch, vm => vm.IsSelected);
		}
	}
}
