using System;
using System.Collections.Generic;
using Common.Domain.TrendBars;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The bars a chart shows, as columns (open time, open, high, low, close, tick volume), read on the UI thread.
    /// </summary>
    public sealed class UIThreadDataManager : IUIThreadDataManager
    {
        private readonly List<DateTimeOffset> _openTime = new List<DateTimeOffset>();
        private readonly List<double> _open = new List<double>();
        private readonly List<double> _high = new List<double>();
        private readonly List<double> _low = new List<double>();
        private readonly List<double> _close = new List<double>();
        private readonly List<double> _tickVolume = new List<double>();

        public int RecordCount => _openTime.Count;

        public IReadOnlyList<DateTimeOffset> OpenTime => _openTime;

        public IReadOnlyList<double> Open => _open;

        public IReadOnlyList<double> High => _high;

        public IReadOnlyList<double> Low => _low;

        public IReadOnlyList<double> Close => _close;

        public IReadOnlyList<double> TickVolume => _tickVolume;

        /// <summary>Replaces the bars from <paramref name="fromIndex"/> on (all of them by default) with <paramref name="bars"/>, oldest first.</summary>
        public void Load(IEnumerable<TrendBar> bars, int fromIndex = 0)
        {
            int count = _openTime.Count - fromIndex;
            _openTime.RemoveRange(fromIndex, count);
            _open.RemoveRange(fromIndex, count);
            _high.RemoveRange(fromIndex, count);
            _low.RemoveRange(fromIndex, count);
            _close.RemoveRange(fromIndex, count);
            _tickVolume.RemoveRange(fromIndex, count);
            foreach (var bar in bars)
            {
                _openTime.Add(new DateTimeOffset(bar.OpenTime.DateTime));
                _open.Add(bar.Open);
                _high.Add(bar.High);
                _low.Add(bar.Low);
                _close.Add(bar.Close);
                _tickVolume.Add(bar.Volume);
            }
        }
    }
}
