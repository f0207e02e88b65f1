using System;

namespace Common.Domain.Copy.Followers.Performance
{
    /// <summary>
    /// A copying's equity at one moment, before the amount moved in at that moment (moved out when negative).
    /// </summary>
    public sealed class FollowerEquityPoint
    {
        public DateTime DateTime { get; set; }

        public decimal Equity { get; set; }

        public decimal Transfer { get; set; }
    }
}
