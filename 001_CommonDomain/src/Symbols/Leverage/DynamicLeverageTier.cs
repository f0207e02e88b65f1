namespace Common.Domain.Symbols.Leverage
{
    /// <summary>
    /// The leverage a symbol gives to the part of a position's volume (in USD) above the last tier's and up to this tier's.
    /// </summary>
    public sealed class DynamicLeverageTier
    {
        public DynamicLeverageTier(long? volume, int leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        /// <summary>
        /// Null for the last tier, which has no end.
        /// </summary>
        public long? Volume { get; }

        public int Leverage { get; }
    }
}
