/*
 * Immutable analytic event for starting the tutorial, holding KYC status and live-account values
 * as strings.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Tutorial
{
	[DataContract]
	public class TutorialStartedEvent : IAnalyticEvent
	{
		public TutorialStartedEvent(string kycStatus, string liveAccount)
		{
			KycStatus = kycStatus;
			LiveAccount = liveAccount;
		}

		public string KycStatus { get; }

		public string LiveAccount { get; }
	}
}
