/*
 * Reports web view sign-in through two events, one carrying a session id string and one the token
 * login result; it also covers readiness and disposal.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;

namespace Common.Domain.Authentication
{
    public interface IWebViewAuthenticationConnectionManager : IReadyStatusProvider, IDisposable
    {
        event Action<string> ConnectedAndReceivedSessionId;
        event Action<CIdTokenAuthenticationResult> LoginWithTokenCompleted;
    }
}
