/*
 * Wraps the Segment Android SDK. Initialize configures a builder with the AppsFlyer integration
 * plus lifecycle and attribution tracking, then installs the built client as the Segment singleton
 * on the UI thread, and only then sets the flag that lets Identify and Track through; calls made
 * earlier are silently dropped. Identify turns the properties into traits and Track into a
 * property map, both sending with the given integration enabled. Every SDK call runs inside
 * ExecuteSafe, which logs and swallows exceptions. Dispose cancels any pending install and queues
 * disposal of the client on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Lifecycle;
using Com.Segment.Analytics;
using Com.Segment.Analytics.Android.Integrations.Appsflyer;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Java.Lang;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Mobile.Infrastructure.Analytic.Segment.Api;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Segment.Api
{
    using Analytics = Com.Segment.Analytics.Analytics;
    public class DroidSegmentApiWrapper : ISegmentApiWrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSegmentApiWrapper));

        private readonly AppsflyerIntegration.IConversionListenerDisplay _conversionListenerDisplay;
        private readonly Lazy<ProcessLifecycleOwner> _lifecycleForSegment;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Set only on the UI thread after the singleton is installed; while false, Identify and
        /// Track return without sending anything.
        /// </summary>
        private bool _isInitialized;

        public DroidSegmentApiWrapper(AppsflyerIntegration.IConversionListenerDisplay conversionListenerDisplay,
            IUIThreadDispatcher uiThreadDispatcher, IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _conversionListenerDisplay = conversionListenerDisplay;
            _uiThreadDispatcher = uiThreadDispatcher;
            _privateCancellationToken = cancellationTokenFactory.Create();
            _lifecycleForSegment = new Lazy<ProcessLifecycleOwner>();
        }

        public void Identify(string userId,
            IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
        {
            if (!_isInitialized)
            {
                return;
            }

            var options = new Options().SetIntegration(integrations, true)
                .PutContext("direct", true);

#pragma warning disable CA1305
            var traits = new Traits();
            foreach (var analyticEventProperty in analyticEventProperties)
            {
                _logger.Info($"Name: {analyticEventProperty.Name}, Value: {analyticEventProperty.Value}");
                // Each property is logged and stored as a trait after conversion to a Java object.
                traits.PutValue(analyticEventProperty.Name, analyticEventProperty.Value.ToJavaObject());
            }

            ExecuteSafe(() => { Analytics.With(ApplicationContext.Instance).Identify(userId, traits, options); });
        }

        public void Track(string userId, string anonymousId, string eventName,
            IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations)
        {
            if (!_isInitialized)
            {
                return;
            }

            var options = new Options().SetIntegration(integrations, true)
                .PutContext("direct", "true");

            // Duplicate names are resolved by OnCollision, which keeps the later value; e.g.
            // properties plan=basic then plan=pro produce a single plan=pro entry and a warning.
            var map = analyticEventProperties.ToDictionary(property => property.Name, property => property.Value,
                (key, firstValue, secondValue) => OnCollision(eventName, key, firstValue, secondValue));
            var properties = new Properties();
            properties.PutAll(map);

            ExecuteSafe(() => { Analytics.With(ApplicationContext.Instance).Track(eventName, properties, options); });
        }

        public void Initialize(string segmentKey)
        {
            ExecuteSafe(() =>
            {
                // The conversion listener hook is assigned before the builder registers the
                // AppsFlyer factory.
                AppsflyerIntegration.Cld = _conversionListenerDisplay;
                var analyticsBuilder = new Analytics.Builder(ApplicationContext.Instance, segmentKey);
                analyticsBuilder.LogLevel(Analytics.LogLevel.Verbose)
                    .Use(AppsflyerIntegration.Factory)
                    .TrackAttributionInformation()
                    .TrackApplicationLifecycleEvents();

                // The builder is configured on the calling thread, but Build and installing the
                // singleton happen on the UI thread, cancellable through the private token; if
                // Dispose cancels first, the flag stays false.
                ExecuteSafeInUIThread(() =>
                {
                    Analytics.SetSingletonInstance(analyticsBuilder.Build());

                    _isInitialized = true;
                });
            });
        }

        private void ExecuteSafeInUIThread(Action action)
        {
            // ExecuteSafe is applied again here because the outer try block has already returned
            // by the time the queued action runs.
            _uiThreadDispatcher.ExecuteAsync(() => { ExecuteSafe(action); }, DispatcherPriority.High,
                _privateCancellationToken.PublicToken);
        }

        private void ExecuteSafe(Action action)
        {
            // Any exception is logged as a warning and swallowed, so callers get no sign that a
            // call failed.
            try
            {
                action();
            }
            catch (Exception loginCredentialsException)
            {
                _logger.Warn(loginCredentialsException);
            }
        }

        private static object OnCollision(string eventName, string key, object firstValue, object secondValue)
        {
            _logger.Warn($"Duplicated property found in analytic event '{eventName}'. " +
                         $"Property key: '{key}', first value: '{firstValue}', second value: '{secondValue}'. Choosing second value");
            return secondValue;
        }

        public void Dispose()
        {
            // Cancelled first so a queued singleton install cannot run after disposal.
            _privateCancellationToken.TryCancel();
            if (_lifecycleForSegment.IsValueCreated) _lifecycleForSegment.Value?.Dispose();

            // Queued with no cancellation token, so this disposal still runs even though the
            // private token was just cancelled.
            _uiThreadDispatcher.ExecuteAsync(() => { Analytics.With(ApplicationContext.Instance).Dispose(); },
                DispatcherPriority.Low, PublicCancellationToken.None);
        }
    }
}
