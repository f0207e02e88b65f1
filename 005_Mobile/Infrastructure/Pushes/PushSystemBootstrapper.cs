using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Infrastructure.Pushes
{
    /// <summary>
    /// Asks the platform for the push token at start, so it is ready when an account signs in.
    /// </summary>
    public class PushSystemBootstrapper : IPushSystemBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushSystemBootstrapper));

        private readonly IPushTokenSource _pushTokenSource;

        public PushSystemBootstrapper(IPushTokenSource pushTokenSource)
        {
            _pushTokenSource = pushTokenSource;
        }

        public string Token { get; private set; }

        public async void Start()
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
