using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;

namespace Common.Domain.Analytic.Events
{
	/// <summary>
	/// The naming suppressions cover style checks only; none of the members shown contains an
	/// underscore.
	/// </summary>
	[DataContract]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:Field names should not contain underscore", Justification = "Correct the name of field")]
	public class ToolAppliedEvent : IAnalyticEvent
	{
		/// <summary>
		/// The tool is recorded together with the chart context: symbol, period and plot type.
		/// </summary>
		public ToolAppliedEvent(string tool, string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType)
		{
			Tool = tool;
			SymbolName = symbolName;
			ChartFramePeriod = chartFramePeriod;
			ChartType = chartType;
		}

		public string Tool { get; }

		public string SymbolName { get; }

		public ChartFramePeriod ChartFramePeriod { get; }

		public ChartPlotType ChartType { get; }
	}
}
