/*
 * Checks a broker, by immutable simplified name, against the current configuration.
 */
namespace Common.Domain.Broker
{
    public interface IBrokerIsAvailableInCurrentConfigurationProvider
    {
        bool IsAvailable(string immutableSimplifiedBrokerName);
    }
}
