/*
 * Receives AppsFlyer conversion callbacks, both directly as an AppsFlyer listener and through the
 * Segment AppsFlyer integration's display hook. Attribution and failure callbacks are only logged.
 * Conversion data and Display each log every key/value pair and then hand a string-valued copy of
 * the data to every receiver, in enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Appsflyer;
using Com.Segment.Analytics.Android.Integrations.Appsflyer;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerConversionListener :
        Object,
        IAppsFlyerConversionListener,
        AppsflyerIntegration.IConversionListenerDisplay
    {
        /// <summary>
        /// Enumerated anew on every successful callback, so the sequence is walked each time data
        /// arrives.
        /// </summary>
        private readonly IEnumerable<IAppsFlyerParametersListener> _receivers;

        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(DroidAppsFlyerConversionListener));

        public DroidAppsFlyerConversionListener(IEnumerable<IAppsFlyerParametersListener> receivers)
        {
            _receivers = receivers;
            _logger.Info("DroidAppsFlyerConversionListener constructor");
        }

        public void OnAppOpenAttribution(IDictionary<string, string>? p0)
        {
            _logger.Info($"{nameof(OnAppOpenAttribution)} = {p0}");
        }

        public void OnAttributionFailure(string? p0)
        {
            _logger.Info($"OnAttributionFailure = " + p0);
        }

        public void OnConversionDataSuccess(IDictionary<string, Object> data)
        {
            _logger.Info($"{nameof(OnConversionDataSuccess)} = {data}");

            foreach (var (key, value) in data)
            {
                _logger.Info($"{key} = {value}");
            }

            // A fresh dictionary is built for each receiver, so one receiver cannot alter
            // another's copy; each value becomes its ToString() form and null values stay null.
            _receivers.ForEach(r => r.OnAppsFlyerParametersReceived(data.ToDictionary(pair => pair.Key,
                pair => pair.Value?.ToString())));
        }

        public void OnConversionDataFail(string? p0)
        {
            _logger.Info("OnConversionDataFail = " + p0);
        }

        public void Display(IDictionary<string, object?> data)
        {
            _logger.Info($"{nameof(Display)} = {data}");

            foreach (var (key, value) in data)
            {
                _logger.Info($"{key} = {value}");
            }

            // Same conversion as in OnConversionDataSuccess, applied to the object-valued
            // dictionary delivered through the display hook.
            _receivers.ForEach(r =>
                r.OnAppsFlyerParametersReceived(data.ToDictionary(pair => pair.Key, pair => pair.Value?.ToString())));
        }
    }
}
