/*
 * Shows the favorite strategy providers from the view model either as a list or as cards, using
 * two recycler views that switch on the view model's IsViewModeUseCard flag. Prebind sets which of
 * the two is visible before any binding runs. CreateBindings then wires the item sources, the
 * visibility flags, the search text and the loading indicator. OnLayoutCreated subscribes a
 * keyboard handler to the search field and attaches three behaviors, and OnLayoutDestroy undoes
 * each of these, so the two methods must stay paired.
 */
using System;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Behaviors;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FavoriteStrategyProvidersTabView : TabFragment<IFavoriteStrategyProvidersTabViewModel>
    {
        /// <summary>
        /// Handles returned by the Attach calls in OnLayoutCreated and disposed in OnLayoutDestroy,
        /// so they are set only while the layout exists.
        /// </summary>
        private IDisposable _cardViewResetPositionOnItemsChangedBehavior;
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;
        private IDisposable _listViewResetPositionOnItemsChangedBehavior;
        /// <summary>
        /// These view properties call FindViewById on every access instead of caching the result,
        /// so they only resolve once the layout has been inflated.
        /// </summary>
        private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(Resource.Id.NoStrategiesFoundTextView);
        private DecoratedRecyclerView StrategyProvidersListView =>
            FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersListView);
        private DecoratedRecyclerView StrategyProvidersCardsView =>
            FindViewById<DecoratedRecyclerView>(Resource.Id.StrategyProvidersCardsView);
        private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(Resource.Id.FilterTextView);
        private LinearLayout SearchPanelView => FindViewById<LinearLayout>(Resource.Id.SearchPanelView);
        private ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.CancelSearchImage);
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SmallProgressBar);

        protected override int LayoutId => Resource.Layout.fragment_favorite_strategy_providers_tab_view;

        public override Mobile.Droid.Infrastructure.Views.BindMode Prebind(IFavoriteStrategyProvidersTabViewModel viewModel)
        {
            // Visibility is set straight from the view model so that only one recycler view shows
            // before the bindings apply; with IsViewModeUseCard true, the list gets the inverted
            // state (hidden) and the cards get the visible state.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;

            _listViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersListView);
            _cardViewResetPositionOnItemsChangedBehavior = ResetPositionOnItemsChangedBehavior.Attach(StrategyProvidersCardsView);
            // The lambda reads the DataContext type each time it is called rather than once here,
            // and gives null while there is no DataContext.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(),
                NoStrategiesFoundTextView);
        }

        protected override void OnLayoutDestroy()
        {
            // Each step reverses one in OnLayoutCreated: the handler is removed and all three
            // behaviors are disposed before the base teardown runs.
            FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
            _listViewResetPositionOnItemsChangedBehavior.Dispose();
            _cardViewResetPositionOnItemsChangedBehavior.Dispose();
            _fixNoItemsTextViewOnKeyboardShownBehaviour.Dispose();

            base.OnLayoutDestroy();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            NoStrategiesFoundTextView.Text = MobileStrings.TapOnTheStarIconToAddStrategyToFavorites;
        }

        /// <summary>
        /// The search field's parent is the panel whose visibility is bound to IsSearchVisible.
        /// Showing it focuses the field and opens the keyboard, while any other state, Invisible or
        /// Gone, closes the keyboard.
        /// </summary>
        private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
        {
            if (visibility == ViewStates.Visible)
            {
                FilterTextView.SetFocusAndShowKeyboard();
            }
            else
            {
                FilterTextView.HideKeyboard();
            }
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFavoriteStrategyProvidersTabViewModel>, IFavoriteStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both recycler views use the same footer holder type but different item holders. The
            // holder creators are set before the item sources are bound below.
            StrategyProvidersListView
                .SetViewHolderCreator((itemView, context) => new FavoriteStrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            StrategyProvidersCardsView
                .SetViewHolderCreator((itemView, context) => new FavoriteStrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);

            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);

            bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);

            // Two-way binding sends typed text to SearchText and also pushes changes made in the
            // view model back into the field. The cancel image's click and enabled state follow
            // HideFilterCommand. Hiding the panel through IsSearchVisible fires the visibility
            // handler, which closes the keyboard.
            bindingSet.BindProperty(FilterTextView, v => v.Text, vm => vm.SearchViewModel.SearchText, MvxBindingMode.TwoWay)
                .BindClickAndEnability(CancelSearchImage, vm => vm.SearchViewModel.HideFilterCommand)
                .BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible);

            bindingSet.BindVisibility(SmallProgressBar, vm => vm.IsLoading);

            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders);

            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders);
        }
    }
}
