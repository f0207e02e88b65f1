namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// A price level of the order book and the volume offered at it.
    /// </summary>
    public readonly struct DepthQuote
    {
        public DepthQuote(decimal price, decimal volume)
        {
            Price = price;
            Volume = volume;
        }

        public decimal Price { get; }

        public decimal Volume { get; }
    }
}
