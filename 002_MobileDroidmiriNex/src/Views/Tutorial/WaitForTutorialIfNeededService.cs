/*
 * Waits, before a tutorial step is shown, until the views that step needs are on screen. For most
 * steps it passes a list of view ids to one shared WaitForViewReadyForTutorialService and awaits
 * it. The ids mostly match those HighlightedItemsProvider picks for the step, sometimes with their
 * containers. Step6 then also waits until the watchlist shows the tutorial symbol. Steps without a
 * case return at once, and a cancelled token surfaces as a cancellation exception from the awaited
 * task.
 */
using System.Threading.Tasks;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    public class WaitForTutorialIfNeededService
    {
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        
        /// <summary>
        /// Shared by all steps. It keeps its current ids and task in fields, so WaitIfNeeded calls
        /// must not overlap.
        /// </summary>
        private readonly WaitForViewReadyForTutorialService _waitForViewReadyForTutorialService;
        /// <summary>
        /// Replaced on each Step6 wait, since that service starts working in its constructor and is
        /// bound to the token it was given.
        /// </summary>
        private WaitForWatchlistReadyForTutorialService? _waitForWatchlistReadyForTutorialService;

        public WaitForTutorialIfNeededService(
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
            _waitForViewReadyForTutorialService = new WaitForViewReadyForTutorialService(fragmentManagerAdapter, uiThreadDispatcher);
        }

        public async Task WaitIfNeeded(TutorialStep step, IPublicCancellationToken publicCancellationToken)
        {
            switch (step)
            {
                case TutorialStep.Step6:
                    // The symbol list and both price text views must be ready before the watchlist
                    // check, which scrolls that list and reads the symbol name view.
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            new[] { Resource.Id.symbolsRecyclerView, Resource.Id.symbolBidTextView, Resource.Id.symbolAskTextView});
                    }

                    _waitForWatchlistReadyForTutorialService =
                        new WaitForWatchlistReadyForTutorialService(_fragmentManagerAdapter, _uiThreadDispatcher, publicCancellationToken);
                   // The bool result is ignored: false, meaning no tutorial symbol is configured,
                   // lets Step6 go on just as a match does.
                   await _waitForWatchlistReadyForTutorialService.Task;
                    break;
                // Waits for the scroll container as well as the chart, the pair
                // ScrollIfNeededService uses for Step7.
                case TutorialStep.Step7:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            new[] { Resource.Id.symbolOverviewContainer, Resource.Id.chartFragmentContainerView});
                    }

                    break;
                // Waits for both expandable containers, the ones highlighted with buy and sell
                // frames.
                case TutorialStep.Step8:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            new[] { Resource.Id.expandableBottomContainer, Resource.Id.expandableTopContainer});
                    }

                    break;
                // Steps 9 and 10 each wait only for the container that step highlights.
                case TutorialStep.Step9:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.expandableTopContainer);
                    }

                    break;
                }
                case TutorialStep.Step10:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.expandableBottomContainer);
                    }

                    break;
                }
                case TutorialStep.Step12:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.chartBelowContainerTabLayout);
                    }

                    break;
                }
                case TutorialStep.Step13:
                case TutorialStep.Step14:
                case TutorialStep.Step15:
                case TutorialStep.Step16:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.newsBelowContainerTabLayout);
                    }

                    break;
                }
                case TutorialStep.Step17:
                case TutorialStep.Step19:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.indicatorsRecyclerView);
                    }

                    break;
                }
                // These steps wait only for the trading bottom panel, even where
                // HighlightedItemsProvider highlights the save button (Step36 and Step37) or
                // nothing (Step34 and Step35).
                case TutorialStep.Step23:
                case TutorialStep.Step33:
                case TutorialStep.Step34:
                case TutorialStep.Step35:
                case TutorialStep.Step36:
                case TutorialStep.Step37:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, Resource.Id.tradingBottomPanel);
                    }

                    break;
                }
                // Step26 also needs the switch bottom button, which HighlightedItemsProvider
                // doesn't highlight.
                case TutorialStep.Step26:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, new []{ Resource.Id.tradingBottomPanel, Resource.Id.switchBottomButton });
                    }

                    break;
                }
                // Waits for both views Step24 highlights, the add button and the protection root.
                case TutorialStep.Step24:
                {
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken, new [] {Resource.Id.buttonAdd, Resource.Id.protectionRoot});
                    }

                    break;
                }
            }
        }
    }
}
