/*
 * Anonymous analytic event for a sign-up click, with the same shape as the sign-in event: a
 * registration method plus a nullable MobileInputShown.
 */
using System.Runtime.Serialization;
using Common.Domain.CId;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class SignUpClickedAnalyticEvent : IAnalyticAnonymousEvent
	{
		public SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod registrationMethod,
			string? mobileInputShown)
		{
			RegistrationMethod = registrationMethod;
			MobileInputShown = mobileInputShown;
		}
		
		public CIdAccountRegistrationMethod RegistrationMethod { get; }
		
		public string? MobileInputShown { get; }
	}
}
