namespace Common.Domain.CId.Sentiments
{
    /// <summary>
    /// Repository that gives most recent sentiment quotes 
    /// </summary>
    public interface ILiveSentimentRepository
    {
        /// <summary>
        /// Gets cached sentiment data which is automatically updated by live feed
        /// </summary>
        /// <param name="symbolName"></param>
        /// <returns></returns>
        ISymbolSentiment GetSentiment(string symbolName);

        /// <summary>
        /// Forces symbol to be updated on the background periodically via http requests
        /// </summary>
        /// <param name="symbolName"></param>
        void Subscribe(string symbolName);

        /// <summary>
        /// Unsubscribes symbol from background updates
        /// </summary>
        /// <param name="symbolName"></param>
        void Unsubscribe(string symbolName);
    }
}
