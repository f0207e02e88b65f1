/*
 * Anonymous analytic event for the login view that stores MobileInputShown as a string.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class LoginOpenedAnalyticEvent : IAnalyticAnonymousEvent
	{
		public LoginOpenedAnalyticEvent(string mobileInputShown)
		{
			MobileInputShown = mobileInputShown;
		}
		
		public string MobileInputShown { get; }
	}
}
