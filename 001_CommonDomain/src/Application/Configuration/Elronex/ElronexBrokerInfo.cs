/*
 * Immutable bundle of broker settings. It combines a broker id, a frames-in-mobile flag and
 * several URLs with nested objects for opening demo and live accounts, the MyElronex page,
 * deposits and the profile. All the nested parts except ProfileInfo are passed as interfaces.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public class ElronexBrokerInfo : IElronexBrokerInfo
	{
		/// <summary>
		/// Demo and live open-account settings share the IOpenAccountInfo type, and demo comes
		/// first, so swapping them still compiles. The constructor also takes myElronexInfo before
		/// depositInfo, while the assignments below run in a different order; neither order changes
		/// the result.
		/// </summary>
		public ElronexBrokerInfo(string brokerId, bool useFramesInMobile, string elronexUrl,
			IOpenAccountInfo openDemoAccountInfo, IOpenAccountInfo openLiveAccountInfo, IMyElronexInfo myElronexInfo,
			IDepositInfo depositInfo, ProfileInfo profileInfo, string analysisUrl, string userActivityPingUrl,
			string requestClientId)
		{
			BrokerId = brokerId;
			UseFramesInMobile = useFramesInMobile;
			ElronexUrl = elronexUrl;
			OpenDemoAccountInfo = openDemoAccountInfo;
			MyElronexInfo = myElronexInfo;
			OpenLiveAccountInfo = openLiveAccountInfo;
			DepositInfo = depositInfo;
			ProfileInfo = profileInfo;
			AnalysisUrl = analysisUrl;
			UserActivityPingUrl = userActivityPingUrl;
			RequestClientId = requestClientId;
		}

		public bool UseFramesInMobile { get; }

		public string ElronexUrl { get; }

		public string BrokerId { get; }

		public IOpenAccountInfo OpenDemoAccountInfo { get; }

		public IMyElronexInfo MyElronexInfo { get; }
		
		public IOpenAccountInfo OpenLiveAccountInfo { get; }
		
		public IDepositInfo DepositInfo { get; }

		public ProfileInfo ProfileInfo { get; }

		public string AnalysisUrl { get; }

		public string UserActivityPingUrl { get; }

		public string RequestClientId { get; }
	}
}
