using System;
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Common.Domain.TickData;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    /// <summary>
    /// Makes the bars of a tick, Renko or range period from ticks given oldest first: a tick bar holds the period's number of
    /// ticks; a range bar spans at most the period's pips from its low to its high, and a price beyond that closes it at its edge
    /// and opens the next there; a Renko brick is the period's pips high, a new one stacked on the last (or started at a box
    /// below the first price) once the price has gone a box above its top or below its bottom. The last tick or range bar
    /// follows the ticks until it is full; bricks are added only once whole. Edges are rounded to a tenth of a pip.
    /// </summary>
    public sealed class TickTrendBarBuilder
    {
        private readonly List<TrendBar> _bars = new List<TrendBar>();
        private readonly ChartFramePeriod _period;
        private readonly double _size;
        private readonly int _digits;
        private int _ticksInLastBar;
        private double? _renkoTop;
        private double _renkoBottom;

        public TickTrendBarBuilder(ChartFramePeriod period, double pipSize)
        {
            _period = period;
            _size = Math.Max(1, period.Value) * pipSize;
            _digits = Math.Max(0, (int)Math.Round(-Math.Log10(pipSize)) + 1);
        }

        public IReadOnlyList<TrendBar> Bars => _bars;

        public void Add(ITickData tick)
        {
            var time = new DateTimeKey(tick.Time);
            switch (_period.Type)
            {
                case ChartFramePeriodType.RenkoFrame:
                    AddToRenko(time, tick.Price);
                    break;
                case ChartFramePeriodType.RangeFrame:
                    AddToRange(time, tick.Price);
                    break;
                default:
                    AddToTickBar(time, tick.Price);
                    break;
            }
        }

        private void AddToTickBar(DateTimeKey time, double price)
        {
            if (_bars.Count == 0 || _ticksInLastBar >= Math.Max(1, _period.Value))
            {
                _bars.Add(new TrendBar(time, price, price, price, price, 1));
                _ticksInLastBar = 1;
                return;
            }

            _ticksInLastBar++;
            Extend(price, 1);
        }

        private void AddToRange(DateTimeKey time, double price)
        {
            if (_bars.Count == 0)
            {
                _bars.Add(new TrendBar(time, price, price, price, price, 1));
                return;
            }

            TrendBar last = _bars[_bars.Count - 1];
            while (Math.Max(last.High, price) - Math.Min(last.Low, price) > _size * (1 + 1e-9))
            {
                double edge = Math.Round(price > last.High ? last.Low + _size : last.High - _size, _digits);
                Extend(edge, 0);
                _bars.Add(new TrendBar(time, edge, edge, edge, edge, 0));
                last = _bars[_bars.Count - 1];
            }

            Extend(price, 1);
        }

        private void AddToRenko(DateTimeKey time, double price)
        {
            if (_renkoTop == null)
            {
                _renkoTop = _renkoBottom = Math.Round(Math.Floor(price / _size) * _size, _digits);
            }

            _ticksInLastBar++;
            while (price >= _renkoTop.Value + _size * (1 - 1e-9))
            {
                double top = Math.Round(_renkoTop.Value + _size, _digits);
                _bars.Add(new TrendBar(time, _renkoTop.Value, top, _renkoTop.Value, top, _ticksInLastBar));
                (_renkoBottom, _renkoTop, _ticksInLastBar) = (_renkoTop.Value, top, 0);
            }

            while (price <= _renkoBottom - _size * (1 - 1e-9))
            {
                double bottom = Math.Round(_renkoBottom - _size, _digits);
                _bars.Add(new TrendBar(time, _renkoBottom, _renkoBottom, bottom, bottom, _ticksInLastBar));
                (_renkoTop, _renkoBottom, _ticksInLastBar) = (_renkoBottom, bottom, 0);
            }
        }

        /// <summary>
        /// The last bar closes at <paramref name="price"/>, reaching it, with <paramref name="ticks"/> more ticks.
        /// </summary>
        private void Extend(double price, int ticks)
        {
            TrendBar last = _bars[_bars.Count - 1];
            _bars[_bars.Count - 1] = new TrendBar(last.OpenTime, last.Open, Math.Max(last.High, price), Math.Min(last.Low, price), price, last.Volume + ticks);
        }
    }
}
