/*
 * Sends analytics events to the Facebook SDK's AppEventsLogger. That logger is created lazily from
 * the main activity the first time an event is sent after the SDK reports itself initialized. Each
 * sent event is also written to the class logger at Info level. While the SDK is not initialized,
 * events are dropped and an error is logged instead. The registration event is a thin wrapper that
 * sends fb_mobile_complete_registration with the registration method name as its one parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Java.Lang;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services.Analytic;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices
{
    public class FacebookAppEventsLogger: IFacebookAppEventsLogger
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FacebookAppEventsLogger));
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;
        /// <summary>
        /// Null until EnsureSdkInitialized succeeds; once created it is reused until Dispose.
        /// </summary>
        [CanBeNull] private AppEventsLogger _appEventsLogger;

        public FacebookAppEventsLogger(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
        {
            // Checked here as well as in LogEvent so the error names this method. The second check
            // then returns at once because the logger is cached.
            if (!EnsureSdkInitialized())
            {
                _logger.Error($"{nameof(SendRegistrationEvent)} error. FacebookSdk is not initialized");
                return;
            }
            var stringRegistrationMethod = registrationMethod.ToString();
            LogEvent("fb_mobile_complete_registration", new Dictionary<string, string> {{"fb_registration_method", stringRegistrationMethod}});
        }

        public void LogEvent(string eventName, Dictionary<string, string> data)
        {
            // Joining a dictionary uses each pair's ToString. For example, {a: 1, b: 2} becomes
            // "[a, 1];[b, 2]".
            var dataString = string.Join(";", data);
            var logString = $"Event: {eventName} Parameters: {dataString}";
            if (!EnsureSdkInitialized())
            {
                _logger.Error($"{logString} log error. FacebookSdk is not initialized");
                return;
            }
            _logger.Info(logString);
            // NotNull acts only as a guard here, since EnsureSdkInitialized returned true only
            // after the field was set.
            _appEventsLogger.NotNull().LogEvent(eventName, data.ToBundle());
        }

        private bool EnsureSdkInitialized()
        {
            // Fast path: the logger is created once and then kept.
            if (_appEventsLogger != null)
                return true;
            
            // No logger is created before the SDK is initialized, so every later call repeats this
            // check until the SDK is ready.
            if (FacebookSdk.IsInitialized)
                _appEventsLogger = AppEventsLogger.NewLogger(_mainActivityProvider.MainActivity);

            return FacebookSdk.IsInitialized && _appEventsLogger != null;
        }

        public void Dispose()
        {
            // Disposes only if a logger was ever created.
            _appEventsLogger?.Dispose();
        }
    }
}
