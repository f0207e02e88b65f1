namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Id and version the cloud storage gave a created or updated object.
    /// </summary>
    public class CIdCloudObjectVersion
    {
        public CIdCloudObjectVersion(long id, long version)
        {
            Id = id;
            Version = version;
        }

        public long Id { get; }

        public long Version { get; }
    }
}
