using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Providers.Deeplinks
{
    /// <summary>
    /// No screen of the app is named by a link, so a link is written to the log and the app stays as it opened.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDeeplinkProvider), typeof(IBranchParametersListener))]
    public class DeeplinkProvider : IDeeplinkProvider, IBranchParametersListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DeeplinkProvider));

        public void Handle(IDictionary<string, string> parameters)
        {
            if (parameters.Count == 0 || parameters.All(p => string.IsNullOrEmpty(p.Value)))
            {
                return;
            }

            _logger.Info($"Opened by a link: {string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}"))}; it names no screen");
        }

        public void OnBranchParametersReceived(Dictionary<string, object> data)
        {
            Handle(data.ToDictionary(p => p.Key, p => p.Value?.ToString()));
        }
    }
}
