/*
 * Shows the view model's Items collection as a list inside a full-screen fragment, with
 * FeatureRecyclerViewHolder building each row.
 */
using Android.Views;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.Features;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
    public class LoadedFeatureMonitorView : BaseFullScreenFragment<ILoadedFeatureMonitorViewModel>
    {
        protected override int LayoutId => 2131427624;
        /// <summary>
        /// Each read of this property calls FindViewById again, so it only resolves once the
        /// fragment's layout has been inflated.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131232258);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ILoadedFeatureMonitorViewModel>, ILoadedFeatureMonitorViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The creator gets each row's item view and binding context; without it the recycler
            // would have no holder for this screen's rows.
            RecyclerView.SetViewHolderCreator((itemView, context) => new FeatureRecyclerViewHolder(itemView, context));

            bindingSet
                .BindProperty(RecyclerView, v => v.ItemsSource, vm => vm.Items);
        }
    }
}
