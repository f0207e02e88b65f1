/*
 * Declares async operations to add, update and remove price alerts, each taking a cancellation
 * token.
 */
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IPriceAlertService
    {
        /// <summary>
        /// Returns a nullable long, so a caller must handle a null result.
        /// </summary>
        Task<long?> AddPriceAlertAsync(string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// Changes only the price and the condition, and the bool result reports the outcome.
        /// </summary>
        Task<bool> UpdatePriceAlertAsync(IPriceAlert domainObject, decimal price, ConditionType conditionType, IPublicCancellationToken cancellationToken);
        Task RemovePriceAlertAsync(IPriceAlert domainObject, IPublicCancellationToken cancellationToken);
    }
}
