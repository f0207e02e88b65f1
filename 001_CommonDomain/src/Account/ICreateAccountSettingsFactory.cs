/*
 * Builds separate demo and live ICreateAccountSettings for a broker name and plant id, and reports
 * readiness through Ready and NotReady.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
    public interface ICreateAccountSettingsFactory : IReadyStatusProviderExtended
    {
        ICreateAccountSettings CreateDemoAccountSettings(string brokerName, string plantId);
        ICreateAccountSettings CreateLiveAccountSettings(string brokerName, string plantId);
    }
}
