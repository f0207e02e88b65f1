/*
 * Shows the bootstrap events tab of the startup performance tool as a list of performance
 * measures. It uses the shared information tab layout and finds its list by the list_rv id. Every
 * row is built as a PerformanceMeasureViewHolder, and the list is fed from the view model's
 * ContainerMeasures collection.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolBootstrapEventsTabView : TabFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>
    {
        #region Controls
        protected override int LayoutId => Resource.Layout.StartupPerformanceTestToolInformationTabLayout;
        DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.list_rv);
        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>, IStartupPerformanceTestToolBootstrapEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The creator registered here builds every row, so each item in the bound collection
            // uses the same holder as the other startup tabs.
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
