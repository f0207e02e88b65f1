namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// An object kept in the identity service's cloud storage, at one version.
    /// </summary>
    public class CIdCloudObject
    {
        public long Id { get; set; }

        public long Version { get; set; }
    }
}
