using System;
using System.Collections.Generic;

namespace Common.Domain.DataSeries
{
    /// <summary>
    /// Values of an indicator line by bar index; changes raise ValueChanged for one index and
    /// AllValuesChanged when the series is replaced or cleared.
    /// </summary>
    public class WritableDataSeries<T>
    {
        private readonly List<T> _values = new List<T>();

        public event Action<WritableDataSeries<T>> AllValuesChanged;

        public event Action<WritableDataSeries<T>, int> ValueChanged;

        public int Count => _values.Count;

        public T this[int index]
        {
            get => _values[index];
            set => SetValue(index, value);
        }

        /// <summary>
        /// Sets the value at the index, growing the series with default values when the index is
        /// past its end.
        /// </summary>
        public void SetValue(int index, T value)
        {
            while (_values.Count <= index)
                _values.Add(default(T));
            _values[index] = value;
            ValueChanged?.Invoke(this, index);
        }

        public void Add(T value)
        {
            _values.Add(value);
            ValueChanged?.Invoke(this, _values.Count - 1);
        }

        public void ResetValues(IEnumerable<T> values)
        {
            _values.Clear();
            _values.AddRange(values);
            AllValuesChanged?.Invoke(this);
        }

        public void Clear()
        {
            _values.Clear();
            AllValuesChanged?.Invoke(this);
        }
    }
}
