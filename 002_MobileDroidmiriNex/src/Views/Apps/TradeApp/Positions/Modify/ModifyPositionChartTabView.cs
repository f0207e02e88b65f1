/*
 * Binds the chart tab of the modify-position screen. The chart view gets the nested chart view
 * model, and the top buttons view gets the tab view model itself. A double tap on the chart runs
 * the command that shows the chart full screen.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionChartTabView : TabFragment<ModifyPositionChartTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_chart_tab_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPositionChartTabViewModel>, ModifyPositionChartTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
            // The buttons bind to the tab's own view model rather than to ChartViewModel, so their
            // commands come from the tab.
            bindingSet.BindDataContext(EmbeddedChartTopButtonsView, vm => vm);
            // The double tap is wired on the chart view, but its command comes from the tab view
            // model.
            bindingSet.BindDoubleClick(ChartView, vm => vm.ShowFullScreenChartCommand);
        }

        ChartView ChartView => FindViewById<ChartView>(Resource.Id.modifyPositionChartTabViewChart);
        EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView => FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.modifyPositionChartTabViewTopButtons);
    }
}
