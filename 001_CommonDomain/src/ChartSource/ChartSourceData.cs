using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    /// <summary>
    /// Items sorted by open time, oldest first.
    /// </summary>
    public abstract class ChartSourceData<TItem> : IChartSourceData
    {
        private readonly List<TItem> _items;
        private readonly Func<TItem, DateTimeKey> _openTime;

        protected ChartSourceData(IEnumerable<TItem> items, Func<TItem, DateTimeKey> openTime)
        {
            _items = new List<TItem>(items ?? Enumerable.Empty<TItem>());
            _openTime = openTime;
        }

        public int Count => _items.Count;

        public IReadOnlyList<TItem> Items => _items;

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Appends the newer items; returns how many were added.
        /// </summary>
        public int AddRange(IChartSourceData anotherData)
        {
            var other = (ChartSourceData<TItem>)anotherData;
            var newer = _items.Count == 0
                ? other._items
                : other._items.Where(i => _openTime(i) > _openTime(_items[_items.Count - 1])).ToList();
            _items.AddRange(newer);
            return newer.Count;
        }

        /// <summary>
        /// Prepends the older items; returns how many were inserted.
        /// </summary>
        public int InsertRange(IChartSourceData anotherData)
        {
            var other = (ChartSourceData<TItem>)anotherData;
            var older = _items.Count == 0
                ? other._items
                : other._items.Where(i => _openTime(i) < _openTime(_items[0])).ToList();
            _items.InsertRange(0, older);
            return older.Count;
        }

        public IChartSourceData Clone()
        {
            return Create(_items);
        }

        public IChartSourceData GetRange(int index, int count)
        {
            return Create(_items.GetRange(index, count));
        }

        public DateTimeKey GetOpenTimeByIndex(int index)
        {
            return _openTime(_items[index]);
        }

        /// <summary>
        /// Index of the item with that open time; with estimate, the index of the last item
        /// opened at or before it (0 when none is), otherwise -1 when no item has it.
        /// </summary>
        public int GetIndexByOpenTime(in DateTimeKey openTime, bool estimate)
        {
            int low = 0;
            int high = _items.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                int comparison = _openTime(_items[middle]).CompareTo(openTime);
                if (comparison == 0)
                    return middle;
                if (comparison < 0)
                    low = middle + 1;
                else
                    high = middle - 1;
            }

            return estimate ? Math.Max(high, 0) : -1;
        }

        public string GetLastDataForLog()
        {
            return _items.Count == 0 ? "empty" : $"{_items.Count} items, last {_items[_items.Count - 1]}";
        }

        protected abstract IChartSourceData Create(IEnumerable<TItem> items);
    }
}
