/*
 * Immutable analytic event recording the USD profit figure and whether the review was opened.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class PromptReviewShownEvent : IAnalyticEvent
	{
		public PromptReviewShownEvent(decimal profitInUsd, bool reviewOpened)
		{
			ProfitInUsd = profitInUsd;
			ReviewOpened = reviewOpened;
		}

		public decimal ProfitInUsd { get; }

		public bool ReviewOpened { get; }
	}
}
