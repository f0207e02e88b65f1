/*
 * Returns a default currency string with no input; readiness comes from IReadyStatusProvider.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
    public interface IDefaultCurrencyDetectingService : IReadyStatusProvider
    {
        string DetectDefaultCurrency();
    }
}
