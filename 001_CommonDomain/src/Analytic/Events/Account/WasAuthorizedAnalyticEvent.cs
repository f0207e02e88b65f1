/*
 * Analytics marker with no payload for authorization, tagged as an anonymous, single event.
 */
namespace Common.Domain.Analytic.Events.Account
{
	public class WasAuthorizedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
	{
	}
}
