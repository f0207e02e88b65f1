/*
 * Immutable analytic event holding only the method string used to create a watchlist.
 */
using System.Runtime.Serialization;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class WatchlistCreatedAnalyticEvent : IAnalyticEvent
	{
		public WatchlistCreatedAnalyticEvent(string method)
		{
			Method = method;
		}
		
		public string Method { get; }
	}
}
