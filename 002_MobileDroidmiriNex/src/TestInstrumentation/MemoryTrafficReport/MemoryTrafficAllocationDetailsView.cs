/*
 * Shows a detail list of allocations grouped by stack trace in a full-screen fragment, with three
 * buttons that drive view model commands. The sort order and the fully-collected filter live in
 * the view model, and the buttons only send commands to it. Button captions come from bindings, so
 * they follow the view model's state as it changes.
 */
using Android.Views;
using Android.Widget;
using Android.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationDetailsView : BaseFullScreenFragment<IMemoryTrafficAllocationDetailsViewModel>
    {
        /// <summary>
        /// All four properties call FindViewById on every access, so they must not be read before
        /// the layout is inflated.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131232663);
        private Button SwitchSortingOrderButton => FindViewById<Button>(2131232664);
        private Button ToggleFullyCollectedEntriesButton => FindViewById<Button>(2131232665);
        private Button CopyToClipboardButton => FindViewById<Button>(2131232662);

        protected override int LayoutId => 2131427721;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IMemoryTrafficAllocationDetailsViewModel>, IMemoryTrafficAllocationDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Rows for AllocationsByStackTrace are built by
            // MemoryTrafficAllocationByStackTraceViewHolder, not by the per-type holder that the
            // allocations tab uses.
            RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationByStackTraceViewHolder(itemView, context));

            bindingSet
                .BindItemsSource(RecyclerView, vm => vm.AllocationsByStackTrace)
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
        /// The copy button's caption is fixed here because, unlike the other two buttons, it has no
        /// bound text.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            CopyToClipboardButton.Text = "copy";
        }
    }
}
