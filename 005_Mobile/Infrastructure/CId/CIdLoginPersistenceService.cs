using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.CId.Authentication;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.CId
{
    /// <summary>
    /// Keeps the identity tokens of a "keep me logged in" sign-in in the platform settings, so the
    /// next start can sign in without the login screen.
    /// </summary>
    public class CIdLoginPersistenceService : ICIdLoginPersistenceService
    {
        private const string AuthTokenKey = "CIdAuthToken";
        private const string ReconnectTokenKey = "CIdReconnectToken";

        private readonly IPlatformSpecificSettingsStorage _settingsStorage;

        public CIdLoginPersistenceService(IPlatformSpecificSettingsStorage settingsStorage)
        {
            _settingsStorage = settingsStorage;
        }

        public event Action AuthTokensChanged;

        public bool IsAutoLoginNeededOnStart => !string.IsNullOrEmpty(_settingsStorage.GetString(AuthTokenKey));

        public bool TryGetAuthTokens([NotNullWhen(true)] out string authToken, out string reconnectToken)
        {
            authToken = _settingsStorage.GetString(AuthTokenKey);
            reconnectToken = _settingsStorage.GetString(ReconnectTokenKey);
            if (string.IsNullOrEmpty(authToken))
            {
                authToken = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Remembers the tokens when the user asked to stay logged in, and forgets them otherwise.
        /// </summary>
        public void Save(string authToken, string reconnectToken, bool keepLoggedIn)
        {
            _settingsStorage.SetString(AuthTokenKey, keepLoggedIn ? authToken : null);
            _settingsStorage.SetString(ReconnectTokenKey, keepLoggedIn ? reconnectToken : null);
            AuthTokensChanged?.Invoke();
        }
    }
}
