using System;
using System.Linq;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Puts a chart source's data from <see cref="Offset"/> on into the bars a chart shows: trend bars as they are, ticks made into
    /// the bars of the period (<see cref="TickTrendBarBuilder"/>, by the symbol's pip size). Offset 0 shows all anew; after each
    /// run it is the first item that may still change (the last bar, or the tick after the last), so the next run after a live
    /// change updates only the end.
    /// </summary>
    public sealed class ChartSourceDataCommand : IChartSourceCommand
    {
        private readonly UIThreadDataManager _dataManager;
        private readonly ChartFramePeriod _period;
        private readonly Func<double?> _pipSize;
        private TickTrendBarBuilder _builder;

        /// <param name="pipSize">Null while the symbol's digits are not known; ticks are made into bars once they are.</param>
        public ChartSourceDataCommand(UIThreadDataManager dataManager, ChartFramePeriod period, Func<double?> pipSize)
        {
            _dataManager = dataManager;
            _period = period;
            _pipSize = pipSize;
        }

        public int Offset { get; set; }

        public void Handle(TrendBarsSourceData trendBarsSourceData)
        {
            int from = Math.Min(Offset, _dataManager.RecordCount);
            _dataManager.Load(trendBarsSourceData.Items.Skip(from), from);
            Offset = Math.Max(0, trendBarsSourceData.Count - 1);
        }

        public void Handle(TicksSourceData ticksSourceData)
        {
            double? pipSize = _pipSize();
            if (pipSize == null)
            {
                return;
            }

            if (Offset == 0 || _builder == null)
            {
                _builder = new TickTrendBarBuilder(_period, pipSize.Value);
                Offset = 0;
            }

            int from = Math.Min(Math.Max(0, _builder.Bars.Count - 1), _dataManager.RecordCount);
            for (int i = Offset; i < ticksSourceData.Count; i++)
            {
                _builder.Add(ticksSourceData.Items[i]);
            }

            _dataManager.Load(_builder.Bars.Skip(from), from);
            Offset = ticksSourceData.Count;
        }
    }
}
