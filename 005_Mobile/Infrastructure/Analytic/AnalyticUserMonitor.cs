using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// Sets the analytics up at start and tells it who is signed in: the user is identified at each sign-in (by user id,
    /// with the e-mail only where the build sends personal data) and forgotten at sign-out, so tracked events carry the user;
    /// a user still signed in 15 seconds later has spent them in the app.
    /// </summary>
    [Export(typeof(AnalyticUserMonitor))]
    public sealed class AnalyticUserMonitor
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICIdMainConnectionManager _connectionManager;
        private readonly IBuildConfiguration _buildConfiguration;
        private long? _identifiedUserId;

        public AnalyticUserMonitor(IAnalyticService analyticService, ICIdMainConnectionManager connectionManager, IBuildConfiguration buildConfiguration)
        {
            _analyticService = analyticService;
            _connectionManager = connectionManager;
            _buildConfiguration = buildConfiguration;
            _analyticService.Initialize();
            _connectionManager.IsReadyChanged += OnSignInChanged;
            _connectionManager.Connected += OnSignInChanged;
            OnSignInChanged();
        }

        private void OnSignInChanged()
        {
            ICIdUserProfile user = _connectionManager.LoggedInUser;
            if (user?.UserId == _identifiedUserId)
            {
                return;
            }

            _identifiedUserId = user?.UserId;
            if (user == null)
            {
                _analyticService.Reset();
                return;
            }

            var properties = new Dictionary<string, object> { ["userId"] = user.UserId.ToString(CultureInfo.InvariantCulture) };
            if (_buildConfiguration.SendPersonalDataToAnalytics)
            {
                properties["email"] = user.Email;
            }

            _analyticService.Identify(properties);
            _ = Task.Delay(TimeSpan.FromSeconds(15)).ContinueWith(_ => _analyticService.Track(new FifteenSecondsInAppAnalyticEvent()), TaskScheduler.Default);
        }
    }
}
