namespace Common.Domain.Sizes
{
    /// <summary>
    /// A trade size: lots of a CFD, or a spread-betting stake per point.
    /// </summary>
    public sealed class Size
    {
        private Size(decimal? volume, decimal? lots, decimal? stake)
        {
            Volume = volume;
            Lots = lots;
            Stake = stake;
        }

        public decimal? Volume { get; }

        public decimal? Lots { get; }

        public decimal? Stake { get; }

        public bool IsStake => Stake.HasValue;

        /// <summary>
        /// Lots are the volume divided by the lot size; a zero lot size leaves them unknown.
        /// </summary>
        public static Size FromVolume(decimal volume, decimal lotSize)
        {
            return new Size(volume, lotSize == 0 ? (decimal?)null : volume / lotSize, null);
        }

        public static Size FromStake(decimal stake)
        {
            return new Size(null, null, stake);
        }

        public override string ToString()
        {
            return IsStake ? $"{Stake} stake" : $"{Lots ?? Volume} lots";
        }
    }
}
