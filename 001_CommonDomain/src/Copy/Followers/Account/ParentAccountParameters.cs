namespace Common.Domain.Copy.Followers.Account
{
    /// <summary>
    /// Identifies the parent trader account a follower copies into.
    /// </summary>
    public readonly struct ParentAccountParameters
    {
        public ParentAccountParameters(long traderId, string plantId, string environment)
        {
            TraderId = traderId;
            PlantId = plantId;
            Environment = environment;
        }

        public long TraderId { get; }

        public string PlantId { get; }

        public string Environment { get; }
    }
}
