/*
 * Immutable analytic event holding the tutorial's trade result string and the total number of
 * steps in its flow.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Tutorial
{
	[DataContract]
	public class TutorialFinishedEvent : IAnalyticEvent
	{
		public TutorialFinishedEvent(string tradeResult, int totalStepsInFlow)
		{
			TradeResult = tradeResult;
			TotalStepsInFlow = totalStepsInFlow;
		}

		public string TradeResult { get; }

		public int TotalStepsInFlow { get; }
	}
}
