/*
 * Logged-in analytic event with no members, so only its type tells it apart.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class EmailConfirmationLinkRequestedAnalyticEvent : IAnalyticLoggedInEvent
	{
	}
}
