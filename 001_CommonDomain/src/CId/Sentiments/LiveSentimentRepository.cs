using System;
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Domain.CId.Sentiments
{
    /// <summary>
    /// The traders' sentiment of each subscribed symbol. The broker's server publishes none, so a
    /// sentiment has no data and the card hides its bar.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ILiveSentimentRepository))]
    public sealed class LiveSentimentRepository : ILiveSentimentRepository
    {
        private readonly Dictionary<string, int> _subscriptions = new Dictionary<string, int>();

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            return new NoSentiment();
        }

        public void Subscribe(string symbolName)
        {
            _subscriptions[symbolName] = _subscriptions.TryGetValue(symbolName, out int count) ? count + 1 : 1;
        }

        public void Unsubscribe(string symbolName)
        {
            if (_subscriptions.TryGetValue(symbolName, out int count))
            {
                if (count <= 1)
                {
                    _subscriptions.Remove(symbolName);
                }
                else
                {
                    _subscriptions[symbolName] = count - 1;
                }
            }
        }

        private sealed class NoSentiment : ISymbolSentiment
        {
            public event Action Updated;

            public bool HasData => false;

            public decimal SellPercentage => 0;

            public decimal BuyPercentage => 0;

            public bool IsObsolete => true;
        }
    }
}
