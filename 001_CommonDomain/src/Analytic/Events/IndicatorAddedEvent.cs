/*
 * Immutable analytic event that records which indicator was added, together with the chart's
 * symbol, frame period and plot type at that moment.
 */
using System.Runtime.Serialization;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class IndicatorAddedEvent : IAnalyticEvent
	{
		/// <summary>
		/// The indicator is the last constructor argument, even though its property is declared
		/// second.
		/// </summary>
		public IndicatorAddedEvent(string symbolName,
			ChartFramePeriod chartFramePeriod,
			ChartPlotType chartType,
			string indicator)
		{
			SymbolName = symbolName;
			ChartFramePeriod = chartFramePeriod;
			ChartType = chartType;
			Indicator = indicator;
		}
		
		public string SymbolName { get; }

		public string Indicator { get; }
		
		public ChartFramePeriod ChartFramePeriod { get; }
		
		public ChartPlotType ChartType { get; }
	}
}
