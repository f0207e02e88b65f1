/*
 * One tab of the memory traffic report: it lists allocations, with buttons that toggle fully
 * collected entries, switch the sort order and copy the list to the clipboard. The bindings match
 * the allocation details screen, except that rows come from Allocations and are built by
 * MemoryTrafficAllocationViewHolder, one row per allocated type. Filtering and sorting happen in
 * the view model; this tab only forwards commands and shows captions derived from that state.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs
{
    public class MemoryTrafficReportTestToolAllocationsTabView : TabFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>
    {
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131232676);
        private Button SwitchSortingOrderButton => FindViewById<Button>(2131232677);
        private Button ToggleFullyCollectedEntriesButton => FindViewById<Button>(2131232678);
        private Button CopyToClipboardButton => FindViewById<Button>(2131232675);

        protected override int LayoutId => 2131427723;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>, IMemoryTrafficReportTestToolAllocationsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each row created here gets its own MemoryTrafficAllocationViewHolder, which binds
            // that row's counts and its details command.
            RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationViewHolder(itemView, context));

            bindingSet
                .BindItemsSource(RecyclerView, vm => vm.Allocations)
                .BindClickAndEnability(ToggleFullyCollectedEntriesButton, vm => vm.ToggleDisplayFullyCollectedObjectsCommand)
                .BindText(
                    ToggleFullyCollectedEntriesButton,
                    vm => vm.IsFullyCollectedVisible,
                    isVisible => isVisible ? "hide fully collected" : "show fully collected"
                )
                .BindClickAndEnability(SwitchSortingOrderButton, vm => vm.SwitchSortingOrderCommand)
                .BindText(
                    SwitchSortingOrderButton,
                    vm => vm.SortingOrder,
                    (MemoryTrafficTestToolAllocationsSortingOrder order) => $"sorted by {order}"
                )
                .BindClickAndEnability(CopyToClipboardButton, vm => vm.CopyToClipboardCommand);
        }

        /// <summary>
        /// Only the copy button gets a fixed caption; the other button captions come from the
        /// bindings above.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            CopyToClipboardButton.Text = "copy";
        }
    }
}
