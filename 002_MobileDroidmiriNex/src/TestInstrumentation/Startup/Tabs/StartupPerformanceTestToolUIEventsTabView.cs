/*
 * Shows the UI events tab of the startup performance tool as a list of performance measures. It
 * uses the shared information tab layout and the list_rv list. Each row is built as a
 * PerformanceMeasureViewHolder, and the list is fed from the view model's ContainerMeasures
 * collection.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolUIEventsTabView : TabFragment<IStartupPerformanceTestToolUIEventsTabViewModel>
    {
        #region Controls

        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolInformationTabLayout;
        DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.list_rv);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolUIEventsTabViewModel>, IStartupPerformanceTestToolUIEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Registers the shared measure holder as the row creator before binding
            // ContainerMeasures as the list's items.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
