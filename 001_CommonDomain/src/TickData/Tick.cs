using System;

namespace Common.Domain.TickData
{
    /// <summary>
    /// A price of one side of a symbol at a moment.
    /// </summary>
    public sealed class Tick : ITickData
    {
        public Tick(DateTime time, double price)
        {
            Time = time;
            Price = price;
        }

        public DateTime Time { get; }

        public double Price { get; }

        public override string ToString()
        {
            return $"{Time:O} {Price}";
        }
    }
}
