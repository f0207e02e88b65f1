using Common.Domain.Application.Ready;

namespace Common.Domain.CId.Geo
{
    /// <summary>
    /// Represents repository of geo information taken by users ip address
    /// </summary>
    public interface IGeoIpCountryRepository : IReadyStatusProviderExtended
    {
        /// <summary>
        /// Gets information about user country by IP 
        /// </summary>
        GeoIpCountry GeoIpCountry { get; }
    }
}
