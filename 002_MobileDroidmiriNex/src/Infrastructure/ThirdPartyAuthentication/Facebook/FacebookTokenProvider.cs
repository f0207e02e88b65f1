/*
 * Obtains a Facebook access token for sign-in. RequestToken first checks that the Facebook SDK is
 * initialized, then resolves a UIThreadFacebookTokenReceiver on the UI thread. The receiver's
 * constructor registers itself as the login callback and starts the login from the top fragment.
 * Its task completes from OnSuccess, OnCancel or OnError, and the result is passed back through a
 * TaskCompletionSource. Each result also logs the SDK login manager out.
 */
using System.Threading.Tasks;
using Android.Runtime;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Facebook
{
    public class FacebookTokenProvider : IFacebookTokenProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookTokenProvider));

        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Set once the SDK has been seen as initialized. Later calls then skip the SDK check and
        /// the logging setup.
        /// </summary>
        private bool _initialized;

        public FacebookTokenProvider(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public async Task<RequestExternalTokenResult> RequestToken()
        {
            if (!EnsureSdkInitialized())
            {
                // An SDK that is not initialized is reported as a cancellation, not as a separate
                // error.
                return new RequestExternalTokenResult(false, null, new RequestCanceledError());
            }

            // The receiver has to be created on the UI thread because its constructor asserts
            // this. So the receiver's task is awaited inside the dispatched delegate, and its
            // result is handed out through tcs.
            var tcs = new TaskCompletionSource<RequestExternalTokenResult>();

            await _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                var result = await Resolver.Instance.Resolve<IUIThreadFacebookTokenReceiver>().Task;
                tcs.SetResult(result);
            }, priority: DispatcherPriority.High, cancellationToken: PublicCancellationToken.None);

            return await tcs.Task;
        }

        private bool EnsureSdkInitialized()
        {
            if (_initialized)
            {
                return true;
            }

            if (!FacebookSdk.IsInitialized)
            {
                _logger.Warn("FacebookSdk is not initialized.");
                return false;
            }

            if (!_initialized && FacebookSdk.IsInitialized)
            {
                _logger.Warn("FacebookTokenProvider is not initialized, but FacebookSdk is already initialized. Looks like Activity was recreated");
            }

            _initialized = true;
            // Verbose SDK logging for requests, raw responses and the cache is turned on once per
            // provider instance.
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.Requests);
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.IncludeRawResponses);
            FacebookSdk.AddLoggingBehavior(LoggingBehavior.Cache);
            return true;
        }
    }

    /// <summary>
    /// Each instance serves one login attempt. The constructor must run on the UI thread and starts
    /// the login at once, so resolving an instance is what opens the login UI. Only the first
    /// callback sets the task, because TrySetResult ignores later results.
    /// </summary>
    public class UIThreadFacebookTokenReceiver : Java.Lang.Object, IFacebookCallback, IUIThreadFacebookTokenReceiver
    {
        private static readonly string[] _permissions = {"public_profile", "email"};

        private readonly ICallbackManager _callbackManager;
        private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource;

        public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

        public UIThreadFacebookTokenReceiver(ITopFragmentUIThreadService topFragmentUIThreadService)
        {
            ThreadAssert.IsUI();

            _taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();

            _callbackManager = CallbackManagerFactory.Create();
            LoginManager.Instance.RegisterCallback(_callbackManager, this);

            LoginManager.Instance.SetLoginBehavior(LoginBehavior.NativeWithFallback);
            // NativeWithFallback lets the SDK pick how the login UI is shown. The login starts
            // from the current top fragment, and its results come back through _callbackManager.
            LoginManager.Instance.LogInWithReadPermissions((AndroidX.Fragment.App.Fragment)topFragmentUIThreadService.TopFragment.NotNull(), _callbackManager, _permissions);
        }

        public void OnCancel()
        {
            // A cancel still counts as success when a current, unexpired token already exists.
            // Otherwise it is reported as a cancellation.
            SetResultAccordingToAuthToken(AccessToken.CurrentAccessToken);
        }

        public void OnError(FacebookException facebookException)
        {
            var error = FacebookExceptionToErrorTranslator.Translate(facebookException);
            TrySetResult(new RequestExternalTokenResult(false, null, error));
        }

        public void OnSuccess(Java.Lang.Object p0)
        {
            var loginResult = p0.JavaCast<LoginResult>();

            SetResultAccordingToAuthToken(loginResult.AccessToken);
        }

        private void SetResultAccordingToAuthToken(AccessToken accessToken)
        {
            // Only a non-null, unexpired token counts as success. A null or expired token yields
            // RequestCanceledError.
            var result = accessToken?.IsExpired == false
                ? new RequestExternalTokenResult(true, accessToken.Token)
                : new RequestExternalTokenResult(false, null, new RequestCanceledError());

            TrySetResult(result);
        }

        private void TrySetResult(RequestExternalTokenResult result)
        {
            _taskCompletionSource.TrySetResult(result);
            LoginManager.Instance.LogOut();
        }
    }
}
