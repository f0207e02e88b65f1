/*
 * Fragment that fills its layout's recycler view from the view model's Items, using FlagViewHolder
 * for every row.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.TestTools.Flags;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags
{
    /// <summary>
    /// Test tool: every on/off setting of the build, one FlagViewHolder row per flag.
    /// </summary>
    public class AllFlagsView : BaseFullScreenFragment<AllFlagsViewModel>
    {
        protected override int LayoutId => Resource.Layout.all_flags_view;

        /// <summary>
        /// Looked up by id on every access rather than cached.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.all_flags_list);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AllFlagsViewModel>, AllFlagsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Every row, whatever its item, gets a FlagViewHolder built from the inflated item
            // view and the binding context.
            RecyclerView.SetViewHolderCreator((itemView, context) => new FlagViewHolder(itemView, context));

            bindingSet.BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
        }
    }
}
