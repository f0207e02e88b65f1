/*
 * Analytic event with no members, so only its type tells it apart.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Copy
{
	[DataContract]
	public class GoToStrategyTapEvent : IAnalyticEvent
	{
	}
}
