/*
 * Card showing a strategy provider's ROI chart, its extremum view and a horizontal row of
 * statistic-period items. In OnLayoutReady it installs a factory that builds one period item view
 * per entry. The bindings feed the period list into that control and pass the chart view model and
 * its nested extremum model to the two chart views as data contexts. Localize sets the card title
 * and the update-interval caption.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Register("mirinex.StrategyProviderRoiCardView")]
    public class StrategyProviderRoiCardView : BindableView<StrategyProviderRoiCardView,
        IStrategyProviderRoiCardViewModel>
    {
        /// <summary>
        /// Passes null attributes to the base, so a card built in code has no XML attribute values.
        /// </summary>
        public StrategyProviderRoiCardView(Context context) : base(context, null)
        {
            
        }

        public StrategyProviderRoiCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            
        }
        
        private TextView CardLabel => FindViewById<TextView>(Resource.Id.CardLabel);
        private TextView UpdateIntervalLabel => FindViewById<TextView>(Resource.Id.UpdateIntervalLabel);
        private RoiExtremumView RoiExtremumView => FindViewById<RoiExtremumView>(Resource.Id.RoiExtremumView);
        private ExtendedRoiChartView RoiChartView => FindViewById<ExtendedRoiChartView>(Resource.Id.RoiChartView);
        private HorizontalItemsControl StatisticPeriodItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.StatisticPeriodsItemsControl);
        
        protected override int LayoutId => Resource.Layout.UC_StrategyProviderRoiCardView;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Every entry of the items source is given to its item view as IRoiPeriodViewModel.
            // Entries in StatisticPeriodsList are therefore expected to be of that type.
            StatisticPeriodItemsControl.SetViewFactory((viewModel, context) => new CopyHorizontalStatisticPeriodItemsView(context)
            {
                DataContext = viewModel.CastTo<IRoiPeriodViewModel>()
            });
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderRoiCardView, IStrategyProviderRoiCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The items control receives the period list through its ItemsSource property, and the
            // factory above then creates each entry's view.
            bindingSet.BindProperty(StatisticPeriodItemsControl, v => v.ItemsSource, vm => vm.StatisticPeriodsList);
            
            // The extremum view binds to a path nested under RoiChartViewModel, so it follows the
            // same chart model as RoiChartView and updates if that model is replaced.
            bindingSet.BindDataContext(RoiExtremumView, vm => vm.RoiChartViewModel.ExtremumViewModel);
            bindingSet.BindDataContext(RoiChartView, vm => vm.RoiChartViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            CardLabel.Text = MobileStrings.ROI_Percent;
            // Both texts are fixed localized strings, not bound values.
            UpdateIntervalLabel.Text = MobileStrings.StrategyProviderRoiCardView_Updated_every_15_min;
        }
    }
}
