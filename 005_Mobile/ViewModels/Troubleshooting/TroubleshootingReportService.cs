/*
 * Report logs a header line, then one line per injected state provider, and only after all of them
 * opens the configured troubleshooting address in the inner browser. Providers are asked in the
 * order the container supplies them. If one throws, the later providers are not logged and the
 * browser does not open.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Troubleshooting
{
    /// <summary>
    /// Writes each troubleshooting provider's state (its public values, as JSON) to the log, which the log collector
    /// keeps, then opens the build's troubleshooting page in the inner browser.
    /// </summary>
    public class TroubleshootingReportService : ITroubleshootingReportService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TroubleshootingReportService));
        /// <summary>
        /// One shared options instance lets System.Text.Json reuse its cached type metadata. The
        /// converter writes enum values as their names rather than as numbers.
        /// </summary>
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };

        private readonly IEnumerable<ITroubleshootingServiceStateProvider> _stateProviders;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IBrowserService _browserService;

        public TroubleshootingReportService(IEnumerable<ITroubleshootingServiceStateProvider> stateProviders, IBuildConfiguration buildConfiguration,
                                            IBrowserService browserService)
        {
            _stateProviders = stateProviders;
            _buildConfiguration = buildConfiguration;
            _browserService = browserService;
        }

        public void Report()
        {
            _logger.Info(CBraltarConstants.TroubleshootingInformation);
            foreach (ITroubleshootingServiceStateProvider provider in _stateProviders)
            {
                IServiceState state = provider.GetState();
                // Serialising by the runtime type writes every public property of the concrete
                // state, not only those declared on IServiceState.
                _logger.Info($"Troubleshooting {state.Name}: {JsonSerializer.Serialize(state, state.GetType(), _jsonOptions)}");
            }

            _browserService.OpenInnerBrowser(_buildConfiguration.CBraltarTroubleshootingUrl);
        }
    }
}
