/*
 * Groups one broker's web links and ids: its own info block, demo and live account opening,
 * deposit, profile, analysis and an activity ping URL, plus a UseFramesInMobile flag. The build
 * configuration exposes it next to the flag that enables it.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
	public interface IElronexBrokerInfo
	{
		bool UseFramesInMobile { get; }
		string ElronexUrl { get; }
		string BrokerId { get; }
		IMyElronexInfo MyElronexInfo { get; }
		IOpenAccountInfo OpenDemoAccountInfo { get; }
		IOpenAccountInfo OpenLiveAccountInfo { get; }
		IDepositInfo DepositInfo { get; }
		ProfileInfo ProfileInfo { get; }
		string AnalysisUrl { get; }
		string UserActivityPingUrl { get; }
		string RequestClientId { get; }
	}
}
