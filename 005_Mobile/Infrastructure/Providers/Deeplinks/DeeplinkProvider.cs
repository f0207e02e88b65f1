using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Providers.Deeplinks
{
    /// <summary>
    /// No screen of the app is named by a link, so a link is written to the log and the app stays as it opened. A link
    /// that names a referrer (a partner's referral link, which leads to the web platform with "referrer=ID") makes the
    /// next sign-up that partner's referral.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDeeplinkProvider), typeof(IBranchParametersListener))]
    public class DeeplinkProvider : IDeeplinkProvider, IBranchParametersListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DeeplinkProvider));

        private readonly SignUpReferrer _signUpReferrer;

        public DeeplinkProvider(SignUpReferrer signUpReferrer)
        {
            _signUpReferrer = signUpReferrer;
        }

        public void Handle(IDictionary<string, string> parameters)
        {
            if (parameters.Count == 0 || parameters.All(p => string.IsNullOrEmpty(p.Value)))
            {
                return;
            }

            _logger.Info($"Opened by a link: {string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}"))}; it names no screen");
            if (parameters.TryGetValue("deeplink", out string link) && Uri.TryCreate(link, UriKind.Absolute, out Uri uri))
            {
                string referrer = uri.Query.TrimStart('?').Split('&').FirstOrDefault(p => p.StartsWith("referrer=", StringComparison.Ordinal))?.Substring("referrer=".Length);
                if (long.TryParse(referrer, out long referrerId))
                {
                    _signUpReferrer.ReferrerId = referrerId;
                }
            }
        }

        public void OnBranchParametersReceived(Dictionary<string, object> data)
        {
            Handle(data.ToDictionary(p => p.Key, p => p.Value?.ToString()));
        }
    }
}
