/*
 * Analytics marker with no payload for a sign-out click, tagged as a logged-in, single event.
 */
namespace Common.Domain.Analytic.Events.Account
{
	public class SignOutClickedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
	{
	}
}
