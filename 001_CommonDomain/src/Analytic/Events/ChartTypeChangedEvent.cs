/*
 * Immutable analytic event for a chart plot type change, holding the symbol, the frame period and
 * both the new and the previous plot type.
 */
using System.Runtime.Serialization;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Common.Domain.Analytic.Events
{
	[DataContract]
	public class ChartTypeChangedEvent : IAnalyticEvent
	{
		/// <summary>
		/// The argument order is new type, then previous type; both share ChartPlotType, so
		/// swapping them still compiles.
		/// </summary>
		public ChartTypeChangedEvent(string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType,
			ChartPlotType previousChartType)
		{
			SymbolName = symbolName;
			ChartFramePeriod = chartFramePeriod;
			ChartType = chartType;
			PreviousChartType = previousChartType;
		}
		
		public ChartPlotType PreviousChartType { get; }
		
		public string SymbolName { get; }
		
		public ChartFramePeriod ChartFramePeriod { get; }
		
		public ChartPlotType ChartType { get; }
	}
}
