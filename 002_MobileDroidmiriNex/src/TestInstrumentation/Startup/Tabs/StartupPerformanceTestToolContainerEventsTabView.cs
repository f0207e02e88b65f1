/*
 * Shows the container events tab of the startup performance tool as a list of performance
 * measures. It uses the shared information tab layout and the list_rv list. Each row is built as a
 * PerformanceMeasureViewHolder, and the list is fed from the view model's ContainerMeasures
 * collection.
 */
using Mobile.Droid.miriNex.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.Views;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolContainerEventsTabView : TabFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>
    {
        #region Controls
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolInformationTabLayout;
        DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.list_rv);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>, IStartupPerformanceTestToolContainerEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Registers the row creator first, then binds the items source, so every bound measure
            // is drawn with the shared measure holder.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
