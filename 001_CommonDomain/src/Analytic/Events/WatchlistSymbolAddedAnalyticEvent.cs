/*
 * Immutable analytic event for adding a symbol to a watchlist, holding the method, an integer
 * count, the asset class and the symbol name.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class WatchlistSymbolAddedAnalyticEvent : IAnalyticEvent
	{
		/// <summary>
		/// Three of the arguments are strings, so their positions (method, assetClass, symbolName)
		/// must stay in order.
		/// </summary>
		public WatchlistSymbolAddedAnalyticEvent(string method, int count, string assetClass, string symbolName)
		{
			Method = method;
			Count = count;
			AssetClass = assetClass;
			SymbolName = symbolName;
		}
		
		public string Method { get; }
		
		public int Count { get; }
		
		public string AssetClass { get; }
		
		public string SymbolName { get; }
	}
}
