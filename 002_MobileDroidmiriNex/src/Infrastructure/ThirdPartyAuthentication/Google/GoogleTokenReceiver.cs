/*
 * Obtains a Google OAuth access token on Android and publishes the outcome once through the
 * awaitable Task. The constructor starts the flow on the UI thread by trying One Tap sign-in, and
 * any Java exception there falls back to the classic GoogleSignIn intent. The chosen activity
 * reports back through OnActivityResult, which turns the returned intent into an Account and asks
 * AccountManager for a token with profile and email scope. It then signs out of whichever client
 * was used and completes the task. The _useOneTap flag, set when a path starts, tells every later
 * step which of the two clients to use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Identity;
using Android.Gms.Auth.Api.SignIn;
using Android.Gms.Common.Apis;
using Android.Gms.Extensions;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Java.Interop;
using Java.Util.Concurrent;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Xamarin.Essentials;
using AndroidResult = Android.App.Result;
using Boolean = System.Boolean;
using String = System.String;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenReceiver : IGoogleTokenReceiver, IActivityResultsHandler
    {
        /// <summary>
        /// Single completion point for the whole flow: only the first TrySetResult wins, and every
        /// later success or error is silently dropped.
        /// </summary>
        private readonly TaskCompletionSource<RequestExternalTokenResult> _taskCompletionSource = new TaskCompletionSource<RequestExternalTokenResult>();
		private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
        private GoogleSignInClient? _googleApiClient;
        private bool _isDisposed;
        /// <summary>
        /// Only assigned on the One Tap path, so it is dereferenced only while _useOneTap is true.
        /// </summary>
        private ISignInClient _oneTapClient;
        /// <summary>
        /// Written when a sign-in path starts and read when the result arrives and during sign-out,
        /// so both reads depend on which path ran last.
        /// </summary>
        private bool _useOneTap;

        public GoogleTokenReceiver(IActivityResultsService activityResultsService, IUIThreadMainActivityProvider uiThreadMainActivityProvider, IUIThreadDispatcher uiThreadDispatcher)
        {
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;

            // The flow starts as soon as the object is built; callers only need to await Task.
            TryShowSelectAccountActivity();
        }

        async void IActivityResultsHandler.OnActivityResult(int requestCode, AndroidResult resultCode, Intent? data)
        {
            // Results arriving after completion, for example a second activity result, are
            // ignored.
            if (Task.IsCompleted)
            {
                return;
            }

            switch (resultCode)
            {
                case AndroidResult.Ok:
                    try
                    {
                        // An ApiException thrown while reading the result intent carries a Google
                        // status code, which is translated to a domain error below.
                        await ProcessSucceededActivityResult(data);
                    }
                    catch (ApiException e)
                    {
                        _logger.Warn(e, $"Sign in result carries a failed status.");
                        TrySetErrorResult(ResultCodeToErrorTranslator.Translate(e.StatusCode));
                    }
                    break;
                case AndroidResult.Canceled:
                    // A canceled result may still carry a Google status in its extras; without
                    // extras it is treated as a plain user cancel.
                    var extras = data?.Extras;
                    if (extras != null)
                    {
                        ProcessCanceledActivityResult(extras);
                    }
                    else
                    {
                        TrySetErrorResult(new RequestCanceledError());
                    }

                    break;
                default:
                    TrySetErrorResult(new Error($"resultCode: {resultCode}"));
                    break;
            }
        }

        private const String AuthToken = "authtoken";
        private const String GoogleAccountType = "com.google";

        public Task<RequestExternalTokenResult> Task => _taskCompletionSource.Task;

        public ValueTask DisposeAsync()
        {
            // Disposal is fully synchronous, so a default ValueTask, which is already completed,
            // is returned.
            Dispose();
            return default;
        }

        private void TryShowSelectAccountActivity()
        {
            // Fire-and-forget; this returned task is discarded, and failures reach callers only
            // through TrySetErrorResult.
            _ = _uiThreadDispatcher.ExecuteAsync(OneTapShowSelectAccountActivityInUIThread, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private async void OneTapShowSelectAccountActivityInUIThread()
        {
            ThreadAssert.IsUI();

			// Set before anything can fail, so the fallback below must reset it to false.
			_useOneTap = true;
			var activity = _uiThreadMainActivityProvider.MainActivity;
			if (activity == null)
			{
				TrySetErrorResult(new MainActivityAbsentError());
				return;
			}

			try
			{
				_oneTapClient = Identity.GetSignInClient(activity);

				// Requests a Google ID token for the server client id stored in resources, with
				// auto-select enabled.
				var signInRequest = BeginSignInRequest.InvokeBuilder()
					.SetGoogleIdTokenRequestOptions(BeginSignInRequest.GoogleIdTokenRequestOptions.InvokeBuilder().SetSupported(true)
						.SetServerClientId(activity.GetString(Resource.String.server_client_id)).Build())
					.SetAutoSelectEnabled(true)
					.Build();

                // BeginSignIn returns a Java task, and awaiting it yields a Java object that must
                // be cast to BeginSignInResult.
                var result = (BeginSignInResult)await _oneTapClient.BeginSignIn(signInRequest);
				
                // The one-time handler id doubles as the request code, which routes the activity
                // result back to this object's OnActivityResult.
                var handlerId = _activityResultsService.RegisterOneTimeHandler(this, nameof(OneTapShowSelectAccountActivityInUIThread));
				activity.StartIntentSenderForResult(result.PendingIntent.IntentSender, handlerId, null, 0, 0, 0);
			}
			catch (Java.Lang.Exception e)
			{
				// Any Java exception from creating the client, beginning sign-in or launching the
				// intent sender switches to the classic sign-in flow.
				_logger.Info($"Falling back to sign-in: {e}");
				SignInShowSelectAccountActivityInUIThread();
			}
        }

        private void SignInShowSelectAccountActivityInUIThread()
        {
			_useOneTap = false;	
			// The client is created before the activity check, so SignOut can use it even when the
			// activity turns out to be absent.
			_googleApiClient = CreateGoogleApiClient();
			
			var activity = _uiThreadMainActivityProvider.MainActivity;
			if (activity == null)
			{
				TrySetErrorResult(new MainActivityAbsentError());
				return;
			}

			var signInIntent = _googleApiClient.SignInIntent;
			var handlerId = _activityResultsService.RegisterOneTimeHandler(this, nameof(SignInShowSelectAccountActivityInUIThread));
			activity.StartActivityForResult(signInIntent, handlerId);
        }

		private static GoogleSignInClient CreateGoogleApiClient()
        {
            ThreadAssert.IsUI();
            // Default sign-in options plus the email scope; the token itself is later requested
            // through AccountManager, not this client.
            var gso = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn).RequestEmail().Build();
            var client = GoogleSignIn.GetClient(Application.Context, gso);
            
            return client;
        }

        private async Task ProcessSucceededActivityResult(Intent? data)
        {
            if (_useOneTap)
			{
				// On the One Tap path the credential is read from the intent by the same client
				// that started the request.
				var credential = _oneTapClient.GetSignInCredentialFromIntent(data);
                // An invalid peer reference means the underlying Java object is gone, which is
                // reported as an interrupted sign-in.
                if (credential.PeerReference.IsValid == false)
                {
                    _logger.Warn($"Sign in result is null. Usually than happens after TRIM MEMORY RunningCritical");
                    TrySetErrorResult(new GoogleSignInError(CommonStatusCodes.Interrupted));
                    return;
                }

                // The credential Id serves as the account name, paired with the Google account
                // type, so AccountManager can look the account up.
                var account = new Account(credential.Id, GoogleAccountType);
				await HandleSuccess(account);
			}
			else
			{
				var authAccountTask = GoogleSignIn.GetSignedInAccountFromIntent(data);
                // Awaiting the Java task yields a generic Java object, so JavaCast is needed to
                // reach the account.
                var account = (await authAccountTask).JavaCast<GoogleSignInAccount>();
                if (account.PeerReference.IsValid == false)
                {
                    _logger.Warn($"CTXM-9699 Interrupting google sign in. Possibly, not enough memory.");
                    TrySetErrorResult(new GoogleSignInError(CommonStatusCodes.Interrupted));
                    return;
                }

                await HandleSuccess(account.Account);
            }
        }

        private async Task HandleSuccess(Account account)
        {
            // From Android M onward the permission check is skipped; on older versions
            // GET_ACCOUNTS must already be granted or the flow ends with an error.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                await ReceiveToken(account);
                return;
            }
            
            var status = await Permissions.CheckStatusAsync<GetAccountsAndroidPermission>();
            if (status == PermissionStatus.Granted)
            {
                await ReceiveToken(account);
                return;
            }

            TrySetErrorResult(new GoogleSignInError("No GET_ACCOUNTS permission. It's important when accountManager.GetAuthToken is used"));
        }
        
        /// <summary>
        /// Returns null when the account handle is gone or no AccountManager is available, and the
        /// caller treats null as a failure to get a token.
        /// </summary>
        private IAccountManagerFuture? GetAuthTokenFuture(Account account)
        {
            if (account.PeerReference.IsValid == false)
            {
                _logger.Warn($"CTXM-9699. Account is null. Usually than happens after TRIM MEMORY RunningCritical");
                return null;
            }

            var scope = GetScope();
            var activity = _uiThreadMainActivityProvider.MainActivity;
            if (activity == null)
            {
                TrySetErrorResult(new MainActivityAbsentError());
            }

            var accountManager = AccountManager.Get(Application.Context);
            if (accountManager == null)
            {
                return null;
            }

            if (account.Name.IsNullOrEmpty())
            {
                _logger.Warn("CTXM-9477. Account name is: '" + account.Name.ToStringOrNullValue("<NULL>") + "'");
            }

            if (account.Type.IsNullOrEmpty())
            {
                _logger.Warn("CTXM-9477. Account type is: '" + account.Type.ToStringOrNullValue("<NULL>") + "'");
            }

            // The activity is passed so AccountManager can show its own consent UI; the options
            // bundle and the callbacks are null.
            var authToken = accountManager.GetAuthToken(account, scope, null, activity, null, null);
            return authToken;
        }

        private static String GetScope()
        {
            // Produces "oauth2:profile email", the AccountManager form of an OAuth scope list.
            String[] SCOPE_ARRAY = { "profile", "email"};
            return "oauth2:" + String.Join(" ", SCOPE_ARRAY);
        }

        private async Task ReceiveToken(Account account)
        {
            const String authToken = AuthToken;
            var future = GetAuthTokenFuture(account);
            if (future != null)
            {
                try
                {
                    // Blocks the await for at most two minutes, and the catch blocks below turn
                    // Java failures into error results.
                    var token = await future.GetResultAsync(2, TimeUnit.Minutes);
                    var bundle = token.JavaCast<Bundle>();
                    // The "authtoken" key matches AccountManager's key for the token in the result
                    // bundle.
                    var accessToken = bundle.GetString(authToken);
                    // Signing out happens before the token is published, so a failure here skips
                    // the success result and lands in the catches below.
                    await SignOut();
                    TrySetResult(new RequestExternalTokenResult(true, accessToken, null));
                }
                catch (Android.Accounts.OperationCanceledException e)
                {
                    _logger.Warn(e, $"CTXM-8514 Operation cancelled.");
                    TrySetErrorResult(new Error(nameof(Android.Accounts.OperationCanceledException), e.ToString()));
                }
                catch (AuthenticatorException e)
                {
                    _logger.Warn(e, $"CTXM-8514 AuthenticatorException cancelled.");
                    TrySetErrorResult(new Error(nameof(AuthenticatorException), e.ToString()));
                }
                catch (Java.IO.IOException e)
                {
                    _logger.Warn(e, $"IOException while getting auth token.");
                    TrySetErrorResult(new Error(nameof(Java.IO.IOException), e.ToString()));
                }
                catch (ObjectDisposedException e)
                {
                    _logger.Warn(e, $"CTXM-10202 ObjectDisposedException cancelled| isDisposed: {_isDisposed}");
                    TrySetErrorResult(new Error(nameof(ObjectDisposedException), e.ToString()));
                }

                return;
            }

            // Null-future path: sign-out is still attempted, and if it fails its error is set
            // first, making the generic error below a no-op.
            try
            {
                await SignOut();
            }
            catch (ObjectDisposedException e)
            {
                _logger.Warn(e, $"CTXM-10202 ObjectDisposedException cancelled| isDisposed: {_isDisposed}");
                TrySetErrorResult(new Error(nameof(ObjectDisposedException), e.ToString()));
            }

            TrySetErrorResult(new Error("Can not get auth token"));
        }

        private async Task SignOut()
        {
            // Relies on the client that matches the path taken, which is _oneTapClient for One Tap
            // and _googleApiClient otherwise.
            if (_useOneTap)
			{
				_logger.Info($"_oneTapClient.SignOut()| isDisposed: {_isDisposed}");
				await _oneTapClient.SignOut();
			}
			else
			{
				_logger.Info($"CTXM-10202 googleApiClient.SignOutAsync()| isDisposed: {_isDisposed}");
				await _googleApiClient.SignOutAsync();
			}
        }
        
        private void ProcessCanceledActivityResult(BaseBundle extras)
        {
            // A status found in the extras is translated to a specific error; otherwise the cancel
            // is treated as a user cancel.
            if (TryGetErrorMessageFromStatus(extras, out var error) == false)
            {
                error = new RequestCanceledError();
            }

            TrySetErrorResult(error);
        }

        private static Boolean TryGetErrorMessageFromStatus(BaseBundle bundle, [NotNullWhen(true)] out Error? error)
        {
            error = null;

            if (bundle.ContainsKey("googleSignInStatus") == false)
            {
                return false;
            }

            // The type pattern also rejects a null or non-Statuses value under that key.
            if (bundle.Get("googleSignInStatus") is not Statuses googleSignInStatus)
            {
                return false;
            }

            error = ResultCodeToErrorTranslator.Translate(googleSignInStatus.StatusCode);
            return true;
        }

        private void TrySetResult(RequestExternalTokenResult result)
        {
            // The bool returned by TrySetResult is ignored because late results are meant to be
            // dropped.
            _taskCompletionSource.TrySetResult(result);
        }

        private void TrySetErrorResult(Error error)
        {
            TrySetResult(new RequestExternalTokenResult(false, null, error));
        }
		
		public void Dispose()
		{
			// The flag is only read in log messages; both clients are disposed only if they were
			// created.
			_isDisposed = true;
			_googleApiClient?.Dispose();
			_logger.Info("CTXM-10202 _googleApiClient Disposed.");
			_oneTapClient?.Dispose();
			_logger.Info("_oneTapClient Disposed.");
		}

		/// <summary>
		/// One static logger is shared by all instances.
		/// </summary>
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GoogleTokenReceiver");
    }
}
