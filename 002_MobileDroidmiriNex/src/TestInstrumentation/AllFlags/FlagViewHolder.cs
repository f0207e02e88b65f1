/*
 * Row holder for one FlagViewModel that binds the flag's name to the title text and its value to
 * the value text.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.TestTools.Flags;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags
{
    /// <summary>
    /// One flag: its name and whether it is on.
    /// </summary>
    public class FlagViewHolder : BaseRecyclerViewHolder<FlagViewModel>
    {
        /// <summary>
        /// Adds nothing to the base constructor; the item view and the binding context go straight
        /// to BaseRecyclerViewHolder.
        /// </summary>
        public FlagViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// These are generic row ids that other rows also use; FeatureRecyclerViewHolder looks up
        /// the same two ids.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.valueTextView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<FlagViewModel>, FlagViewModel> bindingSet)
        {
            bindingSet.Bind(NameTextView).For(v => v.Text).To(vm => vm.Name);
            bindingSet.Bind(ValueTextView).For(v => v.Text).To(vm => vm.Value);
        }
    }
}
