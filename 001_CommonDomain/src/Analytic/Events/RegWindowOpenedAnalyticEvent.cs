/*
 * Anonymous analytic event holding a first-open flag and MobileInputShown, which is a string
 * rather than a bool.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class RegWindowOpenedAnalyticEvent : IAnalyticAnonymousEvent
	{
		public RegWindowOpenedAnalyticEvent(bool isFirstOpen, string mobileInputShown)
		{
			IsFirstOpen = isFirstOpen;
			MobileInputShown = mobileInputShown;
		}
		
		public bool IsFirstOpen { get; }
		
		public string MobileInputShown { get; }
	}
}
