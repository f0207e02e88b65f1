/*
 * Immutable analytic event implementing IAnalyticSingleEvent; it needs a user id and a channel,
 * while AppsFlyerId defaults to null.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Ctid
{
	[DataContract]
	public class CtidCreatedAnalyticEvent : IAnalyticSingleEvent
	{
		public CtidCreatedAnalyticEvent(string userId, string channel, string? appsFlyerId = null)
		{
			UserId = userId;
			AppsFlyerId = appsFlyerId;
			Channel = channel;
		}

		public string UserId { get; }

		public string Channel { get; }
		
		public string? AppsFlyerId { get; }
	}
}
