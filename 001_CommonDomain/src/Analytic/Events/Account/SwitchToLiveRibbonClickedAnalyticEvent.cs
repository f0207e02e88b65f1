/*
 * Analytics marker with no payload, recorded for a click on the switch-to-live ribbon.
 */
namespace Common.Domain.Analytic.Events.Account
{
	public class SwitchToLiveRibbonClickedAnalyticEvent : IAnalyticEvent
	{
	}
}
