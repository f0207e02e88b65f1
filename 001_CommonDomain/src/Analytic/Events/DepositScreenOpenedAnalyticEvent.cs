/*
 * Analytic event with no members, so only its type tells it apart.
 */
using System.Runtime.Serialization;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class DepositScreenOpenedAnalyticEvent : IAnalyticEvent
	{
	}
}
