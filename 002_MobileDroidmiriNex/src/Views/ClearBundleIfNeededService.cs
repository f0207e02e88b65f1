/*
 * Decides on the UI thread whether a saved-state bundle is emptied. It clears the bundle while the
 * main activity has not yet been activated, or when the back stack holds no entries, and returns
 * true when it cleared. The activation flag is set by asynchronous initialization once the main
 * activity's activation task completes.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Async;
using Android.OS;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Infrastructure.Application;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    public class ClearBundleIfNeededService : AsyncInitializationObject, IClearBundleIfNeededService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ClearBundleIfNeededService");
        private readonly IMainActivityUIThreadApplicationState _mainActivityUIApplicationState;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        /// <summary>
        /// Written only by InitializeAsync after activation, and never reset in this class.
        /// </summary>
        private bool _mainActivityActivated;

        public ClearBundleIfNeededService(IMainActivityUIThreadApplicationState mainActivityUIApplicationState, IUIThreadBackStack uiThreadBackStack)
        {
            _mainActivityUIApplicationState = mainActivityUIApplicationState;
            _uiThreadBackStack = uiThreadBackStack;
        }

        public bool ClearIfNeeded(Bundle bundle)
        {
            // The flag and the back stack are read without locking, so callers must be on the UI
            // thread.
            ThreadAssert.IsUI();
            
            if (bundle==null)
            {
                // A null bundle is left alone and reported as not cleared.
                return false;
            }

            if (!_mainActivityActivated)
            {
                _logger.Info("Clear bundle because MainActivity is not activated yet");
                bundle.Clear();
                return true;
            }

            if (_uiThreadBackStack.BackStack.IsEmpty())
            {
                _logger.Info("Clear bundle because BackStack is empty");
                bundle.Clear();
                return true;
            }
                       
            // Activation has happened and the back stack has entries, so the bundle is kept, and
            // false tells the caller nothing was removed.
            return false;
        }
        
        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);

            // The flag is set only after this await completes, so ClearIfNeeded keeps clearing
            // until then.
            await _mainActivityUIApplicationState.Activation.ContinueInBackgroundWhenCancelled(cancellationToken);

            _mainActivityActivated = true;
        }
    }
}
