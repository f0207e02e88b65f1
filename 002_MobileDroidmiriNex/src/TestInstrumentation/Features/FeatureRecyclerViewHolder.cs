/*
 * Row holder for one LoadedFeatureViewModel that binds the feature's name to the title text and
 * its export-count text to the value text.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.Features;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
    /// <summary>
    /// One loaded feature: its name and how many classes it exports.
    /// </summary>
    public class FeatureRecyclerViewHolder : BaseRecyclerViewHolder<LoadedFeatureViewModel>
    {
        public FeatureRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        /// <summary>
        /// Uses the same title and value ids that FlagViewHolder looks up.
        /// </summary>
        private TextView CountTextView => FindViewById<TextView>(Resource.Id.valueTextView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<LoadedFeatureViewModel>, LoadedFeatureViewModel> bindingSet)
        {
            bindingSet.Bind(NameTextView).For(v => v.Text).To(vm => vm.Name);
            // The count arrives from the view model already formatted as text, so this holder does
            // no number formatting.
            bindingSet.Bind(CountTextView).For(v => v.Text).To(vm => vm.ExportCountText);
        }
    }
}
