/*
 * Interface over the analytics SDK: Initialize it with a key, then Identify users and Track named
 * events with property lists and an integrations string.
 */
using System;
using System.Collections.Generic;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;

namespace Mobile.Infrastructure.Analytic.Segment.Api
{
    /// <summary>
    /// The Segment analytics SDK; calls before <see cref="Initialize"/> are dropped.
    /// </summary>
    public interface ISegmentApiWrapper : IDisposable
    {
        void Initialize(string segmentKey);

        void Identify(string userId, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);

        void Track(string userId, string anonymousId, string eventName, IEnumerable<AnalyticEventProperty> analyticEventProperties, string integrations);
    }
}
