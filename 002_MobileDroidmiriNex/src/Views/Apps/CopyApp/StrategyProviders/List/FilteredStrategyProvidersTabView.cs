/*
 * Shows a filtered set of strategy providers either as a list or as cards, together with a search
 * panel, a "no strategies found" message and a small loading indicator. Prebind sets which
 * recycler view is visible before bindings exist. CreateBindings then binds both recycler views to
 * the same collection, footer and show-more command, and switches their visibility on
 * IsViewModeUseCard. OnLayoutCreated attaches a keyboard behaviour and subscribes to filter
 * events, and OnLayoutDestroy undoes these steps in reverse order. The empty-state text depends on
 * whether the filter is empty, and it is refreshed on localization and on every filter text
 * change.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FilteredStrategyProvidersTabView : TabFragment<IFilteredStrategyProvidersTabViewModel>
    {
        /// <summary>
        /// Set in OnLayoutCreated and disposed in OnLayoutDestroy, so it only holds a value between
        /// those two calls.
        /// </summary>
        private IDisposable _fixNoItemsTextViewOnKeyboardShownBehaviour;

        /// <summary>
        /// Each of these properties calls FindViewById on access, so they are only usable while the
        /// layout exists.
        /// </summary>
        private AppCompatTextView NoStrategiesFoundTextView => FindViewById<AppCompatTextView>(Resource.Id.noStrategiesFoundTextView);
        private DecoratedRecyclerView StrategyProvidersListView => FindViewById<DecoratedRecyclerView>(Resource.Id.strategyProvidersListView);
        private DecoratedRecyclerView StrategyProvidersCardsView => FindViewById<DecoratedRecyclerView>(Resource.Id.strategyProvidersCardsView);
        private DecoratedEditText FilterTextView => FindViewById<DecoratedEditText>(Resource.Id.filterTextView);
        private LinearLayout SearchPanelView => FindViewById<LinearLayout>(Resource.Id.searchPanel);
        private ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.cancelSearchImage);
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);
        
        protected override int LayoutId => Resource.Layout.strategy_providers_tab;

        public override BindMode Prebind(IFilteredStrategyProvidersTabViewModel viewModel)
        {
            // The list view gets the inverse of the card flag, so exactly one of the two views is
            // meant to show before the bindings take over.
            StrategyProvidersListView.Visibility = viewModel.IsViewModeUseCard.ToInvertedViewState();
            StrategyProvidersCardsView.Visibility = viewModel.IsViewModeUseCard.ToViewState();

            return base.Prebind(viewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            // The lambda reads the DataContext type when the behaviour needs it, not at attach
            // time, and yields null while no DataContext is set.
            _fixNoItemsTextViewOnKeyboardShownBehaviour = FixNoItemsTextViewOnKeyboardShownBehaviour.Attach(() => DataContext?.GetType(), NoStrategiesFoundTextView);

            FilterTextView.ParentViewVisibilityChanged += OnFilterTextViewParentViewVisibilityChanged;
            FilterTextView.TextChanged += OnFilterTextChanged;
        }

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            UpdateNoStrategiesFoundText();
        }

        protected override void OnLayoutDestroy()
        {
            // Handlers are removed before the behaviour is disposed and before base teardown,
            // which mirrors the setup order.
            FilterTextView.ParentViewVisibilityChanged -= OnFilterTextViewParentViewVisibilityChanged;
            FilterTextView.TextChanged -= OnFilterTextChanged;
            
            _fixNoItemsTextViewOnKeyboardShownBehaviour.Dispose();
            
            base.OnLayoutDestroy();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // The message is set in code rather than bound, so it has to be refreshed here after
            // localization as well as on each filter change.
            UpdateNoStrategiesFoundText();
        }

        private void UpdateNoStrategiesFoundText()
        {
            // A null or empty filter selects the "please adjust" string, and any other filter text
            // selects the plain "not found" string.
            NoStrategiesFoundTextView.Text = FilterTextView.Text.IsNullOrEmpty()
                ? MobileStrings.StrategyProvidersTabView_NoStrategiesFoundPleaseAdjust
                : MobileStrings.StrategyProvidersTabView_NoStrategiesFound;
        }

        private void OnFilterTextViewParentViewVisibilityChanged(ViewStates visibility)
        {
            // Making the search panel visible focuses the filter and opens the keyboard, and any
            // other state closes the keyboard.
            if (visibility == ViewStates.Visible)
            {
                FilterTextView.SetFocusAndShowKeyboard();
            }
            else
            {
                FilterTextView.HideKeyboard();
            }
        }

        protected override void CreateBindings(View view,
            global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IFilteredStrategyProvidersTabViewModel>, IFilteredStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The two views differ only in their item holder, and both use the same footer holder
            // type.
            StrategyProvidersListView.SetViewHolderCreator((itemView, context) => new StrategyProviderListItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            StrategyProvidersCardsView.SetViewHolderCreator((itemView, context) => new StrategyProviderCardItemRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new StrategyProvidersTabFooterRecyclerViewHolder(itemView, context));

            // Both views bind to the same StrategyProviders and ShowMoreCommand, so scrolling
            // either one to the bottom runs the command.
            bindingSet.BindInvertedVisibility(StrategyProvidersListView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersListView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersListView, vm => vm.FooterViewModel!)
                .BindScrolledToBottom(StrategyProvidersListView, vm => vm.ShowMoreCommand);

            bindingSet.BindVisibility(StrategyProvidersCardsView, vm => vm.IsViewModeUseCard)
                .BindItemsSource(StrategyProvidersCardsView, vm => vm.StrategyProviders)
                .BindFooterContext(StrategyProvidersCardsView, vm => vm.FooterViewModel!)
                .BindScrolledToBottom(StrategyProvidersCardsView, vm => vm.ShowMoreCommand);

            bindingSet.BindVisibility(NoStrategiesFoundTextView, vm => vm.IsNoStrategiesFoundTextVisible);
            // The cancel image's click and enabled state follow HideFilterCommand, and the filter
            // text two-way feeds SearchText.
            bindingSet.BindVisibility(SearchPanelView, vm => vm.SearchViewModel.IsSearchVisible)
               .BindClickAndEnability(CancelSearchImage, vm => vm.SearchViewModel.HideFilterCommand)
               .BindProperty(FilterTextView, v => v.Text, vm => vm.SearchViewModel.SearchText);
            
            bindingSet.BindVisibility(SmallProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
