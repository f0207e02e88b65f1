/*
 * Turns app events into analytics calls. Identify fixes the user id, while Track filters an event,
 * builds its name with a regex and its properties by reflection, and forwards them. The SDK is
 * initialized lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Mobile.Infrastructure.Analytic.Segment.Api;

namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// Sends the app's analytic events to Segment: the event's type name (less "AnalyticEvent" or "Event") and its public
    /// properties, under the identified user, or anonymously when the build allows it; a logged-in event only under a user, a
    /// single event once.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAnalyticService))]
    public sealed class AnalyticService : IAnalyticService
    {
        private const string Integrations = "All";

        private readonly ISegmentApiWrapper _segment;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Completed by the first Initialize; without RunContinuationsAsynchronously, awaiters of
        /// Initialization resume inline inside that call.
        /// </summary>
        private readonly TaskCompletionSource<bool> _initialization = new TaskCompletionSource<bool>();
        /// <summary>
        /// New for each service instance; it is the identity until a user id is known, and it goes
        /// along with every track call.
        /// </summary>
        private readonly string _anonymousId = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Reset does not clear this set, so a single event stays marked as sent after the user
        /// changes.
        /// </summary>
        private readonly HashSet<Type> _sentSingleEvents = new HashSet<Type>();
        private string _userId;

        public AnalyticService(ISegmentApiWrapper segment, IBuildConfiguration buildConfiguration)
        {
            _segment = segment;
            _buildConfiguration = buildConfiguration;
        }

        public Task Initialization => _initialization.Task;

        public void Initialize()
        {
            if (_initialization.Task.IsCompleted)
            {
                return;
            }

            _segment.Initialize(_buildConfiguration.SegmentToken);
            _initialization.TrySetResult(true);
        }

        public void Identify(Dictionary<string, object> userProperties)
        {
            Initialize();
            // A missing "userId" key keeps the previous id, and a key with a null value clears it.
            // For example, {userId: 42} gives "42", and a later {name: x} still leaves "42".
            _userId = userProperties.TryGetValue("userId", out var userId) ? userId?.ToString() : _userId;
            // Identify is sent even when anonymous events are turned off, using the anonymous id
            // when no user is set.
            _segment.Identify(_userId ?? _anonymousId, userProperties.Select(p => new AnalyticEventProperty(p.Key, p.Value)), Integrations);
        }

        public void Reset()
        {
            _userId = null;
        }

        public void Track(IAnalyticEvent analyticEvent)
        {
            var type = analyticEvent.GetType();
            // The single-event set is reached only when the user check passes, so a single event
            // dropped for lack of a user can still be sent later.
            if ((_userId == null && (analyticEvent is IAnalyticLoggedInEvent || !_buildConfiguration.SendAnonymousSegmentEvents))
                || (analyticEvent is IAnalyticSingleEvent && !_sentSingleEvents.Add(type)))
            {
                return;
            }

            Initialize();
            // Anchored at the end: "LoginAnalyticEvent" and "LoginEvent" both give "Login", while
            // an "Event" earlier in the name is kept.
            var name = Regex.Replace(type.Name, "(Analytic)?Event$", string.Empty);
            // Indexers are skipped because GetValue would need index arguments. The Select is
            // lazy, so the values are read only when the wrapper enumerates them.
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => new AnalyticEventProperty(p.Name, p.GetValue(analyticEvent)));
            _segment.Track(_userId, _anonymousId, name, properties, Integrations);
        }
    }
}
