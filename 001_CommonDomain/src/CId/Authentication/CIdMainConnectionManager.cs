/*
 * Drives the identity session over one server connection. Each sign-in call sends its own request
 * type through SignInAsync, which marks the status Authenticating. On failure it clears the user
 * and disconnects with Error; on success it stores the profile read from the response, marks
 * Authenticated, turns ready and raises Connected. LogOut, Disconnect and a closed connection all
 * end in SetDisconnected, which turns readiness off. The same connection also carries other
 * requests by their type name: as a fire-and-forget send, a task or a promise.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Signs the user in to the identity service (password, tokens, external provider tokens),
    /// keeps the signed-in profile and is ready while a session is open.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdMainConnectionManager), typeof(ICIdCommunicator), typeof(ICommunicator),
        typeof(ICIdLoggedInUserService), typeof(ICIdMainConnectionStatusProvider))]
    public class CIdMainConnectionManager : ReadyStatusProviderBase, ICIdMainConnectionManager
    {
        /// <summary>
        /// Case-insensitive, so server property names in any casing still fill the profile and the
        /// response types.
        /// </summary>
        private static readonly JsonSerializerOptions ProfileOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly ServerConnection _connection;
        private readonly CIdConnectionStatus _status = new CIdConnectionStatus();
        private readonly SignUpReferrer _referrer;
        /// <summary>
        /// Captured on the constructing thread. It is null when that thread has no synchronization
        /// context, and then close events run wherever they are raised.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private CIdUserProfile _loggedInUser;

        public CIdMainConnectionManager(ServerConnection connection, SignUpReferrer referrer = null)
        {
            _connection = connection;
            _referrer = referrer;
            _connection.Closed += OnConnectionClosed;
        }

        public event Action Connected;

        public ICIdConnectionStatus Status => _status;

        public ICIdUserProfile LoggedInUser => _loggedInUser;

        public Task<CIdSignUpResult> SignUp(string email, string password, bool reconnectAutomatically)
        {
            // A sign-up that succeeds leaves the user signed in, as any sign-in does. The referrer
            // is null when no SignUpReferrer was given.
            return SignInAsync("SignUp", new { email, password, referrer = _referrer?.ReferrerId }, error => new CIdSignUpResult(error), () => new CIdSignUpResult());
        }

        public Task<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login, string password, bool keepLoggedIn)
        {
            return SignInAsync("SignIn", new { login, password },
                               error => new CIdCredentialsAuthenticationResult(error), () => new CIdCredentialsAuthenticationResult());
        }

        public Task<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            // The provider goes as the enum name, e.g. Google.
            return SignInAsync("SignInWithExternalToken", new { provider = externalTokenType.ToString(), token = externalToken },
                               error => new CIdExternalTokenAuthenticationResult(error), () => new CIdExternalTokenAuthenticationResult());
        }

        public Task<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            return SignInWithTokenAsync(authToken, reconnectToken, CancellationToken.None);
        }

        public Task<CIdTokenAuthenticationResult> LoginWithTokenFromWebView(string authToken, string reconnectToken, bool keepLoggedIn)
        {
            return SignInWithTokenAsync(authToken, reconnectToken, CancellationToken.None);
        }

        public Task<CIdTokenAuthenticationResult> LoginWithOAuthTokenAsync(string token, IPublicCancellationToken cancellationToken)
        {
            // OAuth tokens are sent as the auth token with no reconnect token.
            return SignInWithTokenAsync(token, null, cancellationToken.SystemThreadingToken);
        }

        public async Task LogOut()
        {
            // SignOut is sent only when a user with a token is signed in. The local session ends
            // after it, whatever the server answers.
            string authToken = _loggedInUser?.AuthToken;
            if (authToken != null)
            {
                await _connection.SendAsync("SignOut", new { authToken }, CancellationToken.None);
            }

            SetSignedOut(DisconnectReason.LoggedOut);
        }

        public void Disconnect(DisconnectReason disconnectReason)
        {
            // Status goes to Disconnected before Close. If closing raises Closed,
            // SetConnectionLost then sees Disconnected and keeps this reason instead of
            // ConnectionLost.
            SetDisconnected(disconnectReason);
            _connection.Close();
        }

        public void SendRequest(object request)
        {
            // The request's type name is the message name; the result is dropped.
            _ = _connection.SendAsync(request.GetType().Name, request, CancellationToken.None);
        }

        public async Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(request.GetType().Name, request, cancellationToken.SystemThreadingToken);
            // A success is deserialized into TResponse with the same options; a failure passes its
            // error on with no response.
            return result.Succeed
                ? new RequestResult<TResponse>(result.Response.Deserialize<TResponse>(ProfileOptions))
                : new RequestResult<TResponse>(result.Error);
        }

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request)
        {
            return SendRequestAsPromise(request, PublicCancellationToken.None);
        }

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<PromiseResultWithResponse>();
            _connection.SendAsync(request.GetType().Name, request, cancellationToken.SystemThreadingToken).ContinueWith(task =>
            {
                // Any task that did not complete successfully, whether faulted or canceled, is
                // reported as the Canceled error.
                RequestResult<JsonElement> result = task.IsCompletedSuccessfully
                    ? task.Result
                    : new RequestResult<JsonElement>(new Error("Canceled", "The request was canceled"));
                promise.RaiseCompleted(result.Succeed ? new PromiseResultWithResponse(result.Response) : new PromiseResultWithResponse(result.Error));
            });
            return promise;
        }

        private Task<CIdTokenAuthenticationResult> SignInWithTokenAsync(string authToken, string reconnectToken, CancellationToken cancellationToken)
        {
            return SignInAsync("SignInWithToken", new { authToken, reconnectToken },
                               error => new CIdTokenAuthenticationResult(error), () => new CIdTokenAuthenticationResult(), cancellationToken);
        }

        private async Task<TResult> SignInAsync<TResult>(string type, object payload, Func<Error, TResult> failed, Func<TResult> succeeded,
                                                         CancellationToken cancellationToken = default)
        {
            // Authenticating is set before the await, so observers see the attempt in progress. A
            // failure also forgets any user signed in before.
            _status.Set(CIdMainConnectionState.Authenticating);
            RequestResult<JsonElement> result = await _connection.SendAsync(type, payload, cancellationToken);
            if (!result.Succeed)
            {
                SetSignedOut(DisconnectReason.Error);
                return failed(result.Error);
            }

            _loggedInUser = result.Response.Deserialize<CIdUserProfile>(ProfileOptions);
            _status.Set(CIdMainConnectionState.Authenticated);
            // Readiness and state are set before Connected fires, so its handlers see an open
            // session.
            IsReady = true;
            Connected?.Invoke();
            return succeeded();
        }

        private void SetSignedOut(DisconnectReason reason)
        {
            _loggedInUser = null;
            SetDisconnected(reason);
        }

        private void SetDisconnected(DisconnectReason reason)
        {
            _status.Set(CIdMainConnectionState.Disconnected, reason);
            IsReady = false;
        }

        /// <summary>A lost connection is reported on the thread the manager was made on, like the sign-in results.</summary>
        private void OnConnectionClosed()
        {
            // Runs inline when nothing was captured or the call is already on that context.
            // Otherwise it is queued to it, so the change arrives after the work currently running
            // there.
            if (_context == null || _context == SynchronizationContext.Current)
            {
                SetConnectionLost();
            }
            else
            {
                _context.Post(_ => SetConnectionLost(), null);
            }
        }

        private void SetConnectionLost()
        {
            // An already disconnected session keeps its reason, e.g. LoggedOut or Error, rather
            // than having it overwritten with ConnectionLost.
            if (_status.State != CIdMainConnectionState.Disconnected)
            {
                SetDisconnected(DisconnectReason.ConnectionLost);
            }
        }
    }
}
