/*
 * Start either requests the token at once or subscribes to the library's IsReadyChanged and waits.
 * The constructor wires TokenRefreshed to the same request, so refresh events trigger requests
 * even before Start runs. Token always holds the result of the latest successful request.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Asks the platform for the push token once its push library is ready, so the token is at
    /// hand when an account signs in.
    /// </summary>
    public class PushSystemBootstrapper : IPushSystemBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushSystemBootstrapper));

        private readonly IPushTokenLibrary _pushTokenLibrary;
        private readonly IPushTokenSource _pushTokenSource;

        public PushSystemBootstrapper(IPushTokenLibrary pushTokenLibrary, IPushTokenSource pushTokenSource, PushTokenRefreshEventSource tokenRefreshEventSource)
        {
            _pushTokenLibrary = pushTokenLibrary;
            _pushTokenSource = pushTokenSource;
            tokenRefreshEventSource.TokenRefreshed += RequestToken;
        }

        public string Token { get; private set; }

        public void Start()
        {
            if (_pushTokenLibrary.IsReady)
            {
                RequestToken();
                return;
            }

            _logger.Info("Push library is not ready, wait for it");
            _pushTokenLibrary.IsReadyChanged += OnPushTokenLibraryIsReadyChanged;
        }

        /// <summary>
        /// Ignores changes to not-ready. On the first ready signal it unsubscribes before
        /// requesting, so readiness leads to one request.
        /// </summary>
        private void OnPushTokenLibraryIsReadyChanged()
        {
            if (!_pushTokenLibrary.IsReady)
            {
                return;
            }

            _pushTokenLibrary.IsReadyChanged -= OnPushTokenLibraryIsReadyChanged;
            RequestToken();
        }

        /// <summary>
        /// Runs fire-and-forget, so failures are caught and logged here as warnings. A failed
        /// request leaves the previous Token in place, while a null result overwrites it with null.
        /// </summary>
        private async void RequestToken()
        {
            try
            {
                Token = await _pushTokenSource.GetTokenAsync();
                _logger.Info(Token == null ? "No push token on this device" : "Push token received");
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "Push token request failed");
            }
        }
    }
}
