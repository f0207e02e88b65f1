/*
 * Builds the Copying tab. The tab is an expandable recycler view of brokers and their followers,
 * with a small progress bar shown in its place while loading. Before the expandable items source
 * is bound, the list is given a template selector and a header holder creator. The header then
 * gets the tab's own view model as its data context.
 */
using System.Linq.Expressions;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Followers;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

using static Mobile.Droid.miriNex.Resource.Id;
using static Mobile.Droid.miriNex.Resource.Layout;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public sealed class CopyingTabView : TabFragment<ICopyingTabViewModel>
    {
        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView
            => FindViewById<DecoratedExpandableRecyclerView>(copyingTabSymbolsTreeDecoratedRecyclerView);

        private SmallProgressBar SmallProgressBar
            => FindViewById<SmallProgressBar>(copyingTabProgressBar);

        protected override int LayoutId => copyingTabView;

        protected override void CreateBindings(Android.Views.View view,
            MvxFluentBindingDescriptionSet<BaseFragment<ICopyingTabViewModel>, ICopyingTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The template selector and the header creator are set before the items source is
            // bound below, so they are ready when the bound items arrive.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FollowersTemplateSelector());

            SymbolsTreeDecoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context)
                => new FollowerHeaderRecyclerViewHolder(itemView, context));

            // The header binds to the whole view model (vm => vm). This matches
            // FollowerHeaderRecyclerViewHolder, which is typed on ICopyingTabViewModel.
            bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.BrokersExpandableCollection)
                .BindProperty(SymbolsTreeDecoratedRecyclerView, v => v.HeaderDataContext, vm => vm);

            // Both bindings follow IsLoading in opposite directions. While it is true the list is
            // hidden and the progress bar shown, and when it turns false they swap.
            bindingSet.BindInvertedVisibility(SymbolsTreeDecoratedRecyclerView, vm => vm.IsLoading)
                .BindVisibility(SmallProgressBar, vm => vm.IsLoading);
        }
    }
}
