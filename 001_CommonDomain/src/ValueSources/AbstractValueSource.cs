using System;

namespace Common.Domain.ValueSources
{
    /// <summary>
    /// Value source whose Value is read live; Invalidate only tells the readers.
    /// </summary>
    public abstract class AbstractValueSource<T>
    {
        public abstract T Value { get; }

        public event Action Invalidated;

        protected void Invalidate()
        {
            Invalidated?.Invoke();
        }
    }
}
