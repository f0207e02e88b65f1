/*
 * Looks up a small logo from both the broker's name and its title.
 */
namespace Common.Domain.Broker
{
    public interface IBrokerLogoRepository
    {
        IBrokerLogo GetSmallLogo(string brokerName, string brokerTitle);
    }
}
