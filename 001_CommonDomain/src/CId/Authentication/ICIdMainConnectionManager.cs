/*
 * Declares the contract for the main connection, which offers several sign-in paths that each
 * return a typed result task: tokens, a web-view token, an OAuth token, credentials, an external
 * token and sign-up. It also has log-out, disconnect and a Connected event, and it inherits the
 * communicator, readiness, connection-status and logged-in-user contracts.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdMainConnectionManager : ICIdCommunicator, IReadyStatusProviderExtended, ICIdMainConnectionStatusProvider, ICIdLoggedInUserService
    {
        System.Threading.Tasks.Task<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken);
        /// <summary>
        /// Differs from LoginWithToken only by the extra keepLoggedIn flag in its signature.
        /// </summary>
        System.Threading.Tasks.Task<CIdTokenAuthenticationResult> LoginWithTokenFromWebView(string authToken, string reconnectToken, bool keepLoggedIn);

        System.Threading.Tasks.Task<CIdTokenAuthenticationResult> LoginWithOAuthTokenAsync(string token,
            Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken);

        System.Threading.Tasks.Task LogOut();
        /// <summary>
        /// Unlike LogOut, this returns nothing to await and takes a reason.
        /// </summary>
        void Disconnect(DisconnectReason disconnectReason);
        System.Threading.Tasks.Task<CIdSignUpResult> SignUp(string email, string password, bool reconnectAutomatically);

        System.Threading.Tasks.Task<CIdCredentialsAuthenticationResult> SignInWithCredentials(string login,
            string password, bool keepLoggedIn);

        System.Threading.Tasks.Task<CIdExternalTokenAuthenticationResult> SignInWithExternalToken(
            string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);

        event System.Action Connected;
    }
}
