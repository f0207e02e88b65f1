using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;

namespace Common.Domain.CId.Geo
{
    /// <summary>
    /// Provides user country based on data from cId and geo ip information
    /// </summary>
    public interface IUserCountryProvider : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Country of the user. If user has specified country in profile then it will be used, otherwise will be used geo location based on ip address
        /// </summary>
        ICountry Country { get; }
    }
}
