/*
 * Shows one row of a memory traffic report: a stack trace as the title and three counts for
 * allocations, collections and what remains, all read from the row's view model. CreateBindings
 * links the title and count views to the view model, and Localize writes fixed English labels into
 * the caption views beside the counts. Each control property repeats its FindViewById lookup on
 * every read.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.MemoryTraffic;

using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationByStackTraceViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>
    {
        #region Controls

        /// <summary>
        /// Every control is an expression-bodied property, so each access searches the item view
        /// again. The three caption views get their text only in Localize, and the count views get
        /// theirs only from bindings.
        /// </summary>
        TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_tv);
        TextView AllocatedTextView => FindViewById<TextView>(Resource.Id.allocated_title_tv);
        TextView AllocatedCountTextView => FindViewById<TextView>(Resource.Id.allocated_count_tv);
        TextView CollectedTextView => FindViewById<TextView>(Resource.Id.collected_title_tv);
        TextView CollectedCountTextView => FindViewById<TextView>(Resource.Id.collected_count_tv);
        TextView RemainingTextView => FindViewById<TextView>(Resource.Id.remaining_title_tv);
        TextView RemainingCountTextView => FindViewById<TextView>(Resource.Id.remaining_count_tv);
        #endregion

        public MemoryTrafficAllocationByStackTraceViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {

        }

        /// <summary>
        /// Calls the base bindings first, then chains one text binding and three one-way bindings
        /// on the same set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>, IMemoryTrafficAllocationByStackTraceViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each count is shown through a one-way setter that calls ToString, so a value of 1024
            // appears as "1024". The views never write back to the view model.
            bindingSet.BindText(TitleTextView, vm => vm.StackTrace)
                      .BindOneWay(AllocatedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalAllocations)
                      .BindOneWay(CollectedCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.TotalCollections)
                      .BindOneWay(RemainingCountTextView, (v, value) => v.Text = value.ToString(), vm => vm.Remaining);
        }

        /// <summary>
        /// Runs base localization first, then sets the caption labels. The title view gets no label
        /// here because its text comes from the StackTrace binding.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            AllocatedTextView.Text = "Allocated:";
            CollectedTextView.Text = "Collected:";
            RemainingTextView.Text = "Remaining:";
        }
    }
}
