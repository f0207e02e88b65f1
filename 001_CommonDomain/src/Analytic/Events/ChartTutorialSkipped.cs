/*
 * Immutable analytic event that carries only the ChartTutorialSkippedMethod value, which is set
 * once in the constructor and never changes.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public sealed class ChartTutorialSkipped : IAnalyticEvent
	{
		public ChartTutorialSkipped(ChartTutorialSkippedMethod chartTutorialSkippedMethod)
		{
			ChartTutorialSkippedMethod = chartTutorialSkippedMethod;
		}

		public ChartTutorialSkippedMethod ChartTutorialSkippedMethod { get; }
	}
}
