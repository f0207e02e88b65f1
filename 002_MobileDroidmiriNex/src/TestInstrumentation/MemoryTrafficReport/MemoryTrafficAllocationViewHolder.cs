/*
 * Renders one allocation row: a type name, allocated, collected and remaining counts, and a
 * details button that runs the row's ShowDetailsCommand. CreateBindings links the dynamic values
 * to the row's view model one way, and Localize sets the static label texts beside them. The
 * fragments that list allocations create one holder per recycled row through their view holder
 * creators.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    /// <summary>
    /// Every view property runs FindViewById on each access, so it depends on itemView already
    /// holding the row layout.
    /// </summary>
    public class MemoryTrafficAllocationViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(2131232673);
        private TextView AllocatedTextView => FindViewById<TextView>(2131232667);
        private TextView AllocatedCountTextView => FindViewById<TextView>(2131232666);
        private TextView CollectedTextView => FindViewById<TextView>(2131232669);
        private TextView CollectedCountTextView => FindViewById<TextView>(2131232668);
        private TextView RemainingTextView => FindViewById<TextView>(2131232672);
        private TextView RemainingCountTextView => FindViewById<TextView>(2131232671);
        private Button ShowDetailsButton => FindViewById<Button>(2131232670);

        public MemoryTrafficAllocationViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>, IMemoryTrafficAllocationViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The title is bound directly to TypeName; the three counts pass through typed setters
            // instead.
            bindingSet
                .BindText(
                    TitleTextView,
                    vm => vm.TypeName
                )
                .BindOneWay(
                    AllocatedCountTextView,
                    (TextView v, int value) => v.Text = value.ToString(),
                    vm => vm.TotalAllocations
                )
                .BindOneWay(
                    CollectedCountTextView,
                    (TextView v, int value) => v.Text = value.ToString(),
                    vm => vm.TotalCollections
                )
                .BindOneWay(
                    RemainingCountTextView,
                    (TextView v, int value) => v.Text = value.ToString(),
                    vm => vm.Remaining
                )
                .BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);
        }

        /// <summary>
        /// These labels never change per row, so they are set once in plain code rather than bound
        /// to the view model.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            AllocatedTextView.Text = "Allocated:";
            CollectedTextView.Text = "Collected:";
            RemainingTextView.Text = "Remaining:";
            ShowDetailsButton.Text = "Details";
        }
    }
}
