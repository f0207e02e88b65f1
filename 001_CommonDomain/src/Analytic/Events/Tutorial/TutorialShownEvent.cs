/*
 * Immutable analytic event for showing the tutorial; it holds method, KYC status and live-account
 * values, all as strings.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Tutorial
{
	[DataContract]
	public class TutorialShownEvent : IAnalyticEvent
	{
		public TutorialShownEvent(string method, string kycStatus, string liveAccount)
		{
			Method = method;
			KycStatus = kycStatus;
			LiveAccount = liveAccount;
		}

		public string Method { get; }

		public string KycStatus { get; }

		public string LiveAccount { get; }
	}
}
