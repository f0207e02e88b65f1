/*
 * Each instance listens to one tick provider. GetTickData stops any loading, clears the gathered
 * days and asks for the last day of the range. OnDayLoaded puts each day in front of the earlier
 * ones and steps back until the range start or an empty day is reached. Finish then joins the days
 * in one flat array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.TickData;
using Core.Container.Attributes;

namespace Common.Domain.Chart
{
    /// <summary>
    /// Loads the ticks of a task's range from the server a day at a time, newest day first, and hands them all over at once,
    /// oldest first, with the start of the range (no ticks when the server cannot be asked). One task at a time.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IHistoricalTicksProvider))]
    public sealed class HistoricalTicksProvider : IHistoricalTicksProvider
    {
        private readonly IGetTickDataViaTcpProvider _tcpProvider;
        private readonly SymbolRepository _symbolRepository;
        private readonly List<ITickData[]> _days = new List<ITickData[]>();
        private LoadTickDataTask _task;
        private DateTime _dayStart;

        public HistoricalTicksProvider(IGetTickDataViaTcpProvider tcpProvider, SymbolRepository symbolRepository)
        {
            _tcpProvider = tcpProvider;
            _symbolRepository = symbolRepository;
            _tcpProvider.Loaded += OnDayLoaded;
            _tcpProvider.LoadingError += OnLoadingError;
        }

        public event Action<IHistoricalTicksProvider, ITickData[], DateTime> Loaded;

        public void StopLoading()
        {
            _task = null;
            _tcpProvider.StopLoading();
        }

        public void GetTickData(LoadTickDataTask task)
        {
            StopLoading();
            _days.Clear();
            _task = task;
            LoadDayBefore(task.To);
        }

        private void LoadDayBefore(DateTime end)
        {
            // Windows are at most a day long and never start before From. For example, From at
            // hour 0 and To at hour 50 give requests for hours 26 to 50, then 2 to 26, then 0 to
            // 2.
            _dayStart = end.AddDays(-1) > _task.From ? end.AddDays(-1) : _task.From;
            _tcpProvider.GetTickData(_dayStart, end, _symbolRepository.Find(_task.SymbolName), _task.QuoteType);
        }

        private void OnDayLoaded(IGetTickDataViaTcpProvider provider, ITickData[] ticks)
        {
            // A reply that arrives after StopLoading or Finish is dropped.
            if (_task == null)
            {
                return;
            }

            _days.Insert(0, ticks);
            // A day with no ticks ends the walk, even when the range start is not yet reached.
            if (_dayStart > _task.From && ticks.Length > 0)
            {
                LoadDayBefore(_dayStart);
                return;
            }

            Finish();
        }

        private void OnLoadingError(IGetTickDataViaTcpProvider provider)
        {
            if (_task != null)
            {
                // An error hands over the days gathered before it.
                Finish();
            }
        }

        private void Finish()
        {
            LoadTickDataTask task = _task;
            // The task is cleared before Loaded is raised, so a handler may start a new task and
            // late replies are ignored.
            _task = null;
            Loaded?.Invoke(this, _days.SelectMany(day => day).ToArray(), task.From);
        }
    }
}
