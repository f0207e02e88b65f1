/*
 * Immutable analytic event that carries only the ChartTutorialStartedMethod value, which is set
 * once in the constructor and never changes.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public sealed class ChartTutorialStarted : IAnalyticEvent
	{
		public ChartTutorialStarted(ChartTutorialStartedMethod chartTutorialStartedMethod)
		{
			ChartTutorialStartedMethod = chartTutorialStartedMethod;
		}

		public ChartTutorialStartedMethod ChartTutorialStartedMethod { get; }
	}
}
