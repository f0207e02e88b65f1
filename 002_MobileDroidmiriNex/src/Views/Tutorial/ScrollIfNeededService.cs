/*
 * Scrolls the screen so that a tutorial step's target is in view. ScrollIfNeeded runs three step
 * switches in order: first an immediate scroll to the top of a list for Step6 or Step13, then
 * awaited NestedScrollView scrolls for Step7 (to the chart) and Step8 (to the symbol overview
 * top). Each switch handles different steps, so any one step triggers at most one of them. Both
 * NestedScrollView scrolls go through one shared ScrollToNestedScrollViewItemService. Its target
 * is replaced on every call, so the awaits must stay sequential.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public class ScrollIfNeededService
    {
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        /// <summary>
        /// Created here rather than injected, and shares this service's adapter and the given
        /// dispatcher.
        /// </summary>
        private readonly ScrollToNestedScrollViewItemService _scrollToNestedScrollViewItemService;

        public ScrollIfNeededService(
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _scrollToNestedScrollViewItemService = new ScrollToNestedScrollViewItemService(fragmentManagerAdapter, uiThreadDispatcher);
        }

        public async Task ScrollIfNeeded(TutorialStep step, IPublicCancellationToken publicCancellationToken)
        {
            // Synchronous and not retried: if the list isn't found yet, nothing scrolls for this
            // step.
            ScrollToTopItemIfNeeded(step);
            await ScrollToChartIfNeeded(step, publicCancellationToken);
            await ScrollToSymbolOverviewTopIfNeeded(step, publicCancellationToken);
        }

        private void ScrollToTopItemIfNeeded(TutorialStep step)
        {
            switch (step)
            {
                case TutorialStep.Step6:
                    SafeExecuteForView<DecoratedRecyclerView>(Resource.Id.symbolsRecyclerView, view =>
                    {
                        view.ScrollToPositionForced(0);
                    });
                    break;
                case TutorialStep.Step13:
                    SafeExecuteForView<DecoratedRecyclerView>(Resource.Id.titlesRootContainer, view =>
                    {
                        view.ScrollToPositionForced(0);
                    });
                    break;
            }
        }

        private async Task ScrollToChartIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
        {
            switch (step)
            {
                case TutorialStep.Step7:
                    await _scrollToNestedScrollViewItemService.ScrollToItem(
                        Resource.Id.symbolOverviewContainer,
                        Resource.Id.chartFragmentContainerView,
                        cancellationToken);
                    break;
            }
        }
        
        private async Task ScrollToSymbolOverviewTopIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
        {
            switch (step)
            {
                case TutorialStep.Step8:
                    await _scrollToNestedScrollViewItemService.ScrollToItem(
                        Resource.Id.symbolOverviewContainer,
                        Resource.Id.symbolOverviewTopContainer,
                        cancellationToken);
                    break;
            }
        }

        /// <summary>
        /// Looks the view up through the back stack adapter and skips the action when no view with
        /// that id is found, for example when its screen isn't shown.
        /// </summary>
        private void SafeExecuteForView<T>(int resourceId, Action<T> action) where T: Android.Views.View
        {
            var view = _fragmentManagerAdapter.FindViewById<T>(resourceId);
            if (view != null)
            {
                action.Raise(view);
            }
        }
    }
}
