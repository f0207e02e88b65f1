/*
 * Renders one favorite chart frame period in a sheet list: a text view that shows Title and runs
 * ClickCommand when tapped. Its color is combined from the chart color configuration and the
 * item's IsSelected flag.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Combiners;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Bindings;
using MvvmCross.Binding;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    public sealed class FavoriteChartFramePeriodView : BaseListItemView<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel>
    {
        public FavoriteChartFramePeriodView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent) : base(mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.list_item_view_sheet_favorite_chart_frame_period)
        {
        }

        /// <summary>
        /// Searched within Content, the inflated item layout, rather than on this view directly.
        /// </summary>
        private TextView TextView => Content.FindViewById<TextView>(Resource.Id.TextView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TextView, vm => vm.Title);
            bindingSet.BindClickAndEnability(TextView, vm => vm.ClickCommand);
            // The text color has no single source. SelectedChartElementColorCombiner receives
            // Configuration and then IsSelected, and its result is pushed one-way through
            // TextViewTextColorBinding.
            bindingSet.Bind(TextView).ForTargetBindingFactory(v => new TextViewTextColorBinding(v)).Mode(MvxBindingMode.OneWay).ByCombining(SelectedChartElementColorCombiner.Instance, vm => vm.MainThreadChartColorsViewModel.Configuration, vm => vm.IsSelected);
        }
    }
}
