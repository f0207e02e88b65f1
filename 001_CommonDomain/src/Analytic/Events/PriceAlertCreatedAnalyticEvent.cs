/*
 * Immutable analytic event holding how a price alert was created (method) and for which symbol.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class PriceAlertCreatedAnalyticEvent : IAnalyticEvent
	{
		/// <summary>
		/// Both arguments are strings, so their order (method first) matters.
		/// </summary>
		public PriceAlertCreatedAnalyticEvent(string method, string symbolName)
		{
			Method = method;
			SymbolName = symbolName;
		}
		
		public string Method { get; }

		public string SymbolName { get; }
	}
}
