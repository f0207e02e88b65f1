namespace Common.Domain.CId.Geo
{
    /// <summary>
    /// Country the device's IP address is in.
    /// </summary>
    public class GeoIpCountry
    {
        public GeoIpCountry(string isoCode, string name)
        {
            IsoCode = isoCode;
            Name = name;
        }

        public string IsoCode { get; }

        public string Name { get; }
    }
}
