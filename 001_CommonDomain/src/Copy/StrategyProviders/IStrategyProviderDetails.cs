/*
 * Account details of a strategy's provider: plant, trader login, environment and deposit currency.
 */
namespace Common.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderDetails
    {
        string PlantId { get; }

        long TraderLogin { get; }

        string Environment { get; }

        string DepositCurrency { get; }
    }
}
