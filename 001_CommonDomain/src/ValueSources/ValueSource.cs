/*
 * Computes a value lazily on the first read of Value and keeps it until a subclass calls
 * Invalidate. Invalidate clears the value and raises Invalidated, so the next read computes it
 * again.
 */
using System;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// Caches the calculated value until Invalidate is called.
    /// </summary>
    public abstract class ValueSource<T>
    {
        private readonly object _sync = new object();
        private bool _isCalculated;
        private T _value;

        protected ValueSource() : this(ThreadKind.Any)
        {
        }

        protected ValueSource(ThreadKind threadKind)
        {
            ThreadKind = threadKind;
        }

        protected ThreadKind ThreadKind { get; }

        public event Action Invalidated;

        public T Value
        {
            get
            {
                // CalculateValue runs inside the lock, so concurrent readers wait for it and it
                // runs at most once per invalidation.
                lock (_sync)
                {
                    if (!_isCalculated)
                    {
                        _value = CalculateValue();
                        _isCalculated = true;
                    }

                    return _value;
                }
            }
        }

        protected abstract T CalculateValue();

        protected void Invalidate()
        {
            lock (_sync)
            {
                _isCalculated = false;
                // Resetting to default drops the reference to the old value until it is computed
                // again.
                _value = default(T);
            }

            // The event is raised outside the lock, so handlers can read Value at once, which
            // triggers a new calculation.
            Invalidated?.Invoke();
        }
    }
}
