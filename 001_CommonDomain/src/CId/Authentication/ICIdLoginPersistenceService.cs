/*
 * When TryGetAuthTokens returns true, the auth token is non-null, but the reconnect token may
 * still be null. AuthTokensChanged signals new values.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdLoginPersistenceService
    {
        bool IsAutoLoginNeededOnStart { get; }

        bool TryGetAuthTokens([NotNullWhen(true)] out string? authToken, out string? reconnectToken);

        event Action AuthTokensChanged;
    }
}
