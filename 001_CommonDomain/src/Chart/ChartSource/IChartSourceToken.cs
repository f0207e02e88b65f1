/*
 * Declares a disposable handle on one symbol's chart data for one frame period. It offers status
 * flags, a call to load history, events for loading and errors, command dispatch, and lookups
 * between index and open time.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using System;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceToken : IDisposable
    {
        string SymbolName { get; }

        ChartFramePeriod FramePeriod { get; }

        int Count { get; }

        bool IsInitialLoaded { get; }

        bool IsLoading { get; }

        bool HasMoreHistory { get; }

        void LoadHistoryAsync();

        event Action InitialLoaded;

        event Action<int> HistoryLoaded;

        event Action<int, bool> LiveDataUpdated;

        ChartSourceErrorType? Error { get; }

        event Action ErrorHandled;

        event Action IsLoadingChanged;

        void InvokeCommand(IChartSourceCommand command);

        DateTimeKey GetOpenTimeByIndex(int index);

        /// <summary>
        /// openTime is an in parameter, so the DateTimeKey is passed by reference and cannot be
        /// modified by the callee.
        /// </summary>
        int GetIndexByOpenTime(in DateTimeKey openTime, bool estimate);
    }
}
