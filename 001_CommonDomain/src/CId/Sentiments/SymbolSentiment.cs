using System;

namespace Common.Domain.CId.Sentiments
{
    /// <summary>
    /// A symbol's sentiment as last reported by the server; obsolete until its first figures arrive and while the server
    /// cannot be asked. Updated is raised on each change.
    /// </summary>
    public sealed class SymbolSentiment : ISymbolSentiment
    {
        public event Action Updated;

        public bool HasData { get; private set; }

        public decimal SellPercentage { get; private set; }

        public decimal BuyPercentage { get; private set; }

        public bool IsObsolete { get; private set; } = true;

        internal void Update(bool hasData, decimal buyPercentage, decimal sellPercentage)
        {
            HasData = hasData;
            BuyPercentage = buyPercentage;
            SellPercentage = sellPercentage;
            IsObsolete = false;
            Updated?.Invoke();
        }

        internal void MarkObsolete()
        {
            if (!IsObsolete)
            {
                IsObsolete = true;
                Updated?.Invoke();
            }
        }
    }
}
