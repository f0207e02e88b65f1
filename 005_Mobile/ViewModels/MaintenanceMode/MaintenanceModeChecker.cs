/*
 * Work passes from a timer thread to CheckAsync, which downloads and parses the state, then to
 * Apply on the UI thread. Apply compares the announced end time with the service's own and acts
 * only when maintenance should switch between on and off. Start must be called once for any
 * checking to happen, and Dispose stops the timer.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Http;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.MaintenanceMode
{
    /// <summary>
    /// Reads the maintenance state (<c>{"maintenance":true,"endTimeUtc":…,"message":…}</c>) from the build's maintenance
    /// address, on the host and port of the server setting as every server is, at start and each minute: starts maintenance
    /// mode while a window is announced and ends it when none is. Does nothing where the build has maintenance mode off.
    /// </summary>
    [Export(typeof(IMaintenanceModeChecker))]
    public sealed class MaintenanceModeChecker : IMaintenanceModeChecker, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MaintenanceModeChecker));
        private static readonly TimeSpan Interval = TimeSpan.FromMinutes(1);

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDownloadService _downloadService;
        private readonly IMaintenanceModeService _maintenanceModeService;
        private readonly IUIThreadDispatcher _dispatcher;
        /// <summary>
        /// Null until Start runs; once set, it also stops a second Start from making another timer.
        /// </summary>
        private Timer _timer;

        public MaintenanceModeChecker(IBuildConfiguration buildConfiguration, IDownloadService downloadService,
                                      IMaintenanceModeService maintenanceModeService, IUIThreadDispatcher dispatcher)
        {
            _buildConfiguration = buildConfiguration;
            _downloadService = downloadService;
            _maintenanceModeService = maintenanceModeService;
            _dispatcher = dispatcher;
        }

        public void Start()
        {
            if (!_buildConfiguration.MaintenanceModeEnabled || _timer != null)
            {
                return;
            }

            // A due time of zero runs the first check at once, then every Interval; the returned
            // task is discarded so the timer callback does not wait.
            _timer = new Timer(_ => _ = CheckAsync(), null, TimeSpan.Zero, Interval);
        }

        public void Dispose()
        {
            _timer?.Dispose();
        }

        private async Task CheckAsync()
        {
            // Keeps the path and query of the configured address, while scheme, host and port come
            // from ServerSettings.
            var address = new UriBuilder(_buildConfiguration.MaintenanceUrl) { Scheme = Uri.UriSchemeHttp, Host = ServerSettings.Host, Port = ServerSettings.Port };
            byte[] body = await _downloadService.DownloadAsByteArrayAsync(address.Uri.AbsoluteUri, PublicCancellationToken.None);
            // A null body is treated as an unreadable state and leaves the mode as it is.
            if (body == null)
            {
                _logger.Info($"The maintenance state could not be read from {address.Uri}");
                return;
            }

            try
            {
                using JsonDocument document = JsonDocument.Parse(body);
                JsonElement state = document.RootElement;
                bool announced = state.TryGetProperty("maintenance", out JsonElement maintenance) && maintenance.ValueKind == JsonValueKind.True;
                // Without an announcement the end time is DateTime.MinValue, which Apply reads as
                // over. An announcement without endTimeUtc throws KeyNotFoundException, and a
                // value that is not a date throws FormatException or InvalidOperationException;
                // all of these are caught below.
                DateTime endTimeUtc = announced ? state.GetProperty("endTimeUtc").GetDateTime().ToUniversalTime() : DateTime.MinValue;
                string message = state.TryGetProperty("message", out JsonElement text) ? text.GetString() : null;
                // Apply runs on the UI thread, since starting the mode navigates.
                await _dispatcher.ExecuteAsync(() => Apply(endTimeUtc, message));
            }
            catch (Exception exception) when (exception is JsonException || exception is InvalidOperationException || exception is FormatException
                                              || exception is System.Collections.Generic.KeyNotFoundException)
            {
                _logger.Warn(exception, "The maintenance state is not readable");
            }
        }

        private void Apply(DateTime endTimeUtc, string message)
        {
            // The mode counts as on while the service's end time is still ahead.
            bool isOn = _maintenanceModeService.EndTimeUtc > DateTime.UtcNow;
            // With the time now 10:00, an announced end of 11:00 and a service end already past,
            // Start is called. With MinValue announced and a service end of 10:30, End is called.
            // A different end time that arrives while the mode is already on is not applied.
            if (endTimeUtc > DateTime.UtcNow && !isOn)
            {
                _logger.Info($"Maintenance until {endTimeUtc:u}");
                _maintenanceModeService.Start(endTimeUtc, message);
            }
            else if (endTimeUtc <= DateTime.UtcNow && isOn)
            {
                _logger.Info("Maintenance is over");
                _maintenanceModeService.End();
            }
        }
    }
}
