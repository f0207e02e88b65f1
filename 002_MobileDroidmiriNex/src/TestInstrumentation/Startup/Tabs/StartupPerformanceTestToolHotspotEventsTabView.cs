/*
 * Shows the hotspot events tab of the startup performance tool as a list of performance measures.
 * It uses the shared information tab layout and the list_rv list. Each row is built as a
 * PerformanceMeasureViewHolder, and the list is fed from the view model's ContainerMeasures
 * collection.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolHotspotEventsTabView : TabFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>
    {
        #region Controls

        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolInformationTabLayout;
        DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.list_rv);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>, IStartupPerformanceTestToolHotspotEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Every row in this list uses the same measure holder as the other startup tabs, so
            // any change to that holder shows up here as well.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
