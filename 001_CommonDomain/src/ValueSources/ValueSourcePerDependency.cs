/*
 * Adds a disposal flag to ValueSource. Dispose only sets IsDisposed and leaves the cached value
 * alone, and subclasses override it to release more.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public abstract class ValueSourcePerDependency<T> : ValueSource<T>, IValueSourcePerDependency<T>
    {
        protected ValueSourcePerDependency()
        {
        }

        protected ValueSourcePerDependency(ThreadKind threadKind) : base(threadKind)
        {
        }

        public bool IsDisposed { get; private set; }

        public virtual void Dispose()
        {
            IsDisposed = true;
        }
    }
}
