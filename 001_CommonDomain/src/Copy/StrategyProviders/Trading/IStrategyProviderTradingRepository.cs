using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.StrategyProviders.Trading
{
    public interface IStrategyProviderTradingRepository
    {
        /// <summary>
        /// Null when the copy trading service could not be asked.
        /// </summary>
        Task<StrategyProviderTrading> GetTradingAsync(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);
    }
}
