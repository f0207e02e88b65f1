/*
 * Construction starts the whole wait: GetSymbolForTutorial runs on the main thread dispatcher and
 * resolves the configured tutorial symbol. If one exists, it stores the symbol's name and queues
 * the first check on the UI dispatcher at high priority. Each check scrolls the symbol list back
 * to its first row and compares the text of the symbolNameTextView the adapter finds with the
 * stored name, rescheduling itself at low priority until they match. The name field is written
 * before the first check is queued, so every check sees it.
 */
using System.Threading.Tasks;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Common.Domain.Tutorial;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Application = Core.Framework.Extension.Application.Resolver;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    /// <summary>
    /// Completes with true once the first watchlist row shows the tutorial symbol, or false when no
    /// symbol is configured; it is cancelled with its token.
    /// </summary>
    public class WaitForWatchlistReadyForTutorialService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WaitForWatchlistReadyForTutorialService");
        
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Kept for the lifetime of the wait: it is passed to the symbol lookup and to every
        /// scheduled check.
        /// </summary>
        private readonly IPublicCancellationToken _publicCancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        
        private string? _symbolForTutorial;

        public WaitForWatchlistReadyForTutorialService(
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IUIThreadDispatcher uiThreadDispatcher,
            IPublicCancellationToken publicCancellationToken)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
            _publicCancellationToken = publicCancellationToken;

            _taskCompletionSource = new TaskCompletionSource<bool>();
            GetSymbolForTutorial();
            // A cancelled token skips the polling, so it cancels the wait as well.
            _publicCancellationToken.Register(() => _taskCompletionSource.TrySetCanceled());
        }

        public Task<bool> Task => _taskCompletionSource.Task;

        private void GetSymbolForTutorial()
        {
            // The symbol lookup uses the root resolver's main thread dispatcher, while checks run
            // on the injected UI dispatcher.
            RootResolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(async () =>
                    {
                        var resolver = Application.Instance;
                        var symbol = await resolver
                            .Resolve<ISymbolForTutorialFromConfigurationProvider>()
                            .Get(_publicCancellationToken)
                            .HandleCancellationForNullable();

                        // Null covers both a missing symbol and cancellation handled by
                        // HandleCancellationForNullable; a cancelled wait stays cancelled.
                        if (symbol == null)
                        {
                            _taskCompletionSource.TrySetResult(false);
                            return;
                        }
                        
                        _symbolForTutorial = symbol.Name;
                        // The first check is queued at high priority; rechecks use low priority in
                        // DispatchWait.
                        _uiThreadDispatcher.ExecuteAsync(Wait, DispatcherPriority.High, _publicCancellationToken);
                    },
                    DispatcherPriority.High,
                    _publicCancellationToken);
        }

        /// <summary>
        /// Jumps so that row 0 sits at the top with no offset, and does nothing if the list or a
        /// LinearLayoutManager is missing.
        /// </summary>
        private void ScrollToTop()
        {
            var symbolsRecyclerView = _fragmentManagerAdapter.FindViewById<DecoratedRecyclerView>(Resource.Id.symbolsRecyclerView);
            var layoutManager = symbolsRecyclerView?.GetLayoutManager() as AndroidX.RecyclerView.Widget.LinearLayoutManager;
            layoutManager?.ScrollToPositionWithOffset(0, 0);
        }

        private void Wait()
        {
            // Runs on every check, so the list returns to its first row even if it was scrolled in
            // the meantime.
            ScrollToTop();

            var symbolNameTextView = _fragmentManagerAdapter.FindViewById<Android.Widget.TextView>(Resource.Id.symbolNameTextView);
            var text = symbolNameTextView?.Text;
            
            _logger.Info($"Text of symbolNameTextView is {text}, symbolForTutorial is {_symbolForTutorial}");
            
            // A missing text view gives null text, which leads to another retry unless the symbol
            // name is null too.
            if (text == _symbolForTutorial)
            {
                _taskCompletionSource.SetResult(true);
                return;
            }
            
            DispatchWait();
        }

        private void DispatchWait()
        {
            _logger.Info($"Dispatch waiting for watchlist ready. SymbolForTutorial is {_symbolForTutorial}");
            
            _uiThreadDispatcher.ExecuteAsync(Wait, 
                DispatcherPriority.Low,
                _publicCancellationToken);
        }
    }
}
