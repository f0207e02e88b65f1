/*
 * Shows the critical events tab of the startup performance tool as a list of performance measures.
 * Unlike the other list tabs, it uses its own critical events layout and the
 * critical_events_list_rv list. Rows are still built as PerformanceMeasureViewHolder items and fed
 * from the view model's ContainerMeasures collection.
 */
using Mobile.Droid.miriNex.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.Views;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolCriticalEventsTabView : TabFragment<IStartupPerformanceTestToolCriticalEventsTabViewModel>
    {
        #region Controls

        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolCriticalEventsTabLayout;
        /// <summary>
        /// This id belongs to the critical events layout; the list_rv id used by the other tabs
        /// would not match it.
        /// </summary>
        DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.critical_events_list_rv);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolCriticalEventsTabViewModel>, IStartupPerformanceTestToolCriticalEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
