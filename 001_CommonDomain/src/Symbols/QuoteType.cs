/*
 * Picks which side of a symbol's quote is meant: bid or ask.
 */
namespace Common.Domain.Symbols
{
    public enum QuoteType
    {
        Bid,
        Ask
    }
}
