/*
 * A full-screen fragment where the user types a filter and picks symbols, shown either as an
 * expandable grouped tree or as a flat list. AreGroupedSymbolsVisible chooses between the two:
 * when it is true the tree shows, and when it is false the flat list and the cancel-search icon
 * show. The filter field is bound two-way to FilterText. IsLoading shows the busy container and
 * hides the apply button. Once the layout exists, the filter field takes focus and the keyboard
 * opens.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.FindAndAddSymbolTreeControl;

        /// <summary>
        /// Each of these properties looks the view up again on every access, so they only work
        /// after View has been created.
        /// </summary>
        private DecoratedEditText FilterTextView => View.FindViewById<DecoratedEditText>(Resource.Id.filterTextView);

        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.symbolsTreeDecoratedRecyclerView);

        private DecoratedRecyclerView SymbolsListDecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.symbolsListDecoratedRecyclerView);

        private ImageView CancelSearchImage => View.FindViewById<ImageView>(Resource.Id.cancelSearchImageView);

        private FloatingActionButton ApplyFloatingButton => View.FindViewById<FloatingActionButton>(Resource.Id.applyFloatingButton);

        #endregion

        #region Methods

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Tree rows get their layouts from this template selector rather than from a single
            // view holder creator as the flat list does.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FindAndAddSymbolTreeItemTemplateSelector());

            bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.GroupedSymbols);
            bindingSet.BindVisibility(SymbolsTreeDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            SymbolsListDecoratedRecyclerView.SetViewHolderCreator(
                (itemView, context) =>
                {
                    return new LightSymbolViewHolder(itemView, context);
                });

            bindingSet.BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.Symbols);
            // The tree binds this flag directly and the list binds it inverted, so exactly one of
            // the two is visible at any time.
            bindingSet.BindInvertedVisibility(SymbolsListDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            // Two-way, so typing updates FilterText and any change the view model makes to
            // FilterText appears in the field.
            bindingSet
                .BindProperty(FilterTextView, vw => vw.Text, vm => vm.FilterText, MvxBindingMode.TwoWay)
                .BindProperty(FilterTextView, vw => vw.TextViewHint, model => model.FindSymbolHint);

            bindingSet.BindClickAndEnability(CancelSearchImage, model => model.ClearFilterCommand);
            // Uses the same inverted flag as the flat list, so the cancel icon appears and
            // disappears together with it.
            bindingSet.BindInvertedVisibility(CancelSearchImage, model => model.AreGroupedSymbolsVisible);

            bindingSet.BindClickAndEnability(ApplyFloatingButton, model => model.ApplyCommand);
            // While loading, the apply button is hidden and the busy container below is shown
            // instead.
            bindingSet.BindInvertedVisibility(ApplyFloatingButton, model => model.IsLoading);

            bindingSet.BindVisibility(view.FindViewById(Resource.Id.IsBusyContainer), vm => vm.IsLoading);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Runs after the base call so that the layout and its filter field already exist when
            // focus is requested.
            FilterTextView.SetFocusAndShowKeyboard();
        }

        #endregion
    }
}
