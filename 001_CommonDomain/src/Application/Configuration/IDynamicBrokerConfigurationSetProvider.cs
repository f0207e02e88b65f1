/*
 * Holds broker configurations keyed by string and raises Changed, an event the precompiled set
 * provider lacks.
 */
using System;
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Application.Configuration
{
    public interface IDynamicBrokerConfigurationSetProvider
    {
        Dictionary<string, IBrokerConfiguration> Set { get; }
        event Action Changed;
    }
}
