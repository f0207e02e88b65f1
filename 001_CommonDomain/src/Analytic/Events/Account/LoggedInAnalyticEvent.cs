/*
 * Analytics record of a login, carrying the user id and the channel.
 */
namespace Common.Domain.Analytic.Events.Account
{
	public class LoggedInAnalyticEvent : IAnalyticSingleEvent
	{
		public LoggedInAnalyticEvent(string userId, string channel)
		{
			UserId = userId;
			Channel = channel;
		}

		public string UserId { get; }
		public string Channel { get; }
	}
}
