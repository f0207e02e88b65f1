/*
 * Binds the list footer row to an IStrategyProvidersTabFooterViewModel, showing a progress spinner
 * only while its CanLoadMore flag is set.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class StrategyProvidersTabFooterRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>
    {
        public StrategyProvidersTabFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        { }

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProvidersTabFooterViewModel>, IStrategyProvidersTabFooterViewModel> bindingSet)
        {
            // The base bindings are added to the same set first, then the spinner binding is
            // appended.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindVisibility(ProgressBar, vm => vm.CanLoadMore);
        }

        /// <summary>
        /// Looked up by resource id again on each access.
        /// </summary>
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.ProgressBar);
    }
}
