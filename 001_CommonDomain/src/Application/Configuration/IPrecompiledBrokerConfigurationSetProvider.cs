/*
 * Same keyed broker configuration dictionary as the dynamic provider, but with no change event.
 */
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Common.Domain.Application.Configuration
{
    public interface IPrecompiledBrokerConfigurationSetProvider
    {
        Dictionary<string, IBrokerConfiguration> Set { get; }
    }
}
