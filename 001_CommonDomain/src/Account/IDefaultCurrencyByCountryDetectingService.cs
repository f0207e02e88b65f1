/*
 * Picks a default currency string for a given country, with separate answers for demo and live
 * accounts.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;

namespace Common.Domain.Account
{
    public interface IDefaultCurrencyByCountryDetectingService : IReadyStatusProvider
    {
        string GetCurrencyForDemo(ICountry country);
        string GetCurrencyForLive(ICountry country);
    }
}
