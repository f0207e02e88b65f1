/*
 * Immutable analytic event holding only the method string used to remove a price alert.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class PriceAlertRemovedAnalyticEvent : IAnalyticEvent
	{
		public PriceAlertRemovedAnalyticEvent(string method)
		{
			Method = method;
		}
		
		public string Method { get; }
	}
}
