namespace Common.Domain.Repositories.Countries
{
    public interface ICountry
    {
        long Id { get; }

        string Name { get; }

        /// <summary>
        /// Two-letter ISO 3166 code.
        /// </summary>
        string IsoCode { get; }
    }
}
