using System.Collections.Generic;
using Common.Domain.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Troubleshooting
{
    public class TroubleshootingReportService : ITroubleshootingReportService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TroubleshootingReportService));

        private readonly IEnumerable<ITroubleshootingServiceStateProvider> _stateProviders;

        public TroubleshootingReportService(IEnumerable<ITroubleshootingServiceStateProvider> stateProviders)
        {
            _stateProviders = stateProviders;
        }

        public void Report()
        {
            foreach (ITroubleshootingServiceStateProvider provider in _stateProviders)
            {
                IServiceState state = provider.GetState();
                _logger.Info($"Troubleshooting {state.Name}: {state}");
            }
        }
    }
}
