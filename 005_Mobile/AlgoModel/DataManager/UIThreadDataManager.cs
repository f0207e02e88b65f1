using System;
using System.Collections.Generic;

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
    }
}
