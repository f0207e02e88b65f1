/*
 * Immutable analytic event holding the name of the passed tutorial step and an integer progress
 * value.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events.Tutorial
{
	[DataContract]
	public class TutorialStepPassedEvent : IAnalyticEvent
	{
		public TutorialStepPassedEvent(string step, int progress)
		{
			Step = step;
			Progress = progress;
		}

		public string Step { get; }

		public int Progress { get; }
	}
}
