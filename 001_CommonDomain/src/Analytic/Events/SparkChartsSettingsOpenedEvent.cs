/*
 * Immutable analytic event holding the time period string shown when spark chart settings open.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class SparkChartsSettingsOpenedEvent: IAnalyticEvent
	{
		public SparkChartsSettingsOpenedEvent(string timePeriod)
		{
			TimePeriod = timePeriod;
		}

		public string TimePeriod { get; }
	}
}
