/*
 * Holds items in a list that is replaced, never changed in place. Every write copies the list
 * under a lock, swaps the reference, then raises Changed outside the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// List-backed repository items; readers enumerate a snapshot, so changes while enumerating
    /// are safe.
    /// </summary>
    public class RepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        private readonly object _sync = new object();
        /// <summary>
        /// Replaced on every write. A list once published is never mutated, which is what lets
        /// GetEnumerator and Count read it without the lock.
        /// </summary>
        private List<T> _items = new List<T>();

        public RepositoryItemsCollection() : this(ThreadKind.Any)
        {
        }

        public RepositoryItemsCollection(ThreadKind threadKind)
        {
            ThreadKind = threadKind;
        }

        public ThreadKind ThreadKind { get; }

        public event Action Changed;

        public int Count => _items.Count;

        public void Add(T item)
        {
            lock (_sync)
                _items = new List<T>(_items) { item };
            // Raised after the lock is released, so handlers never run while holding it.
            Changed?.Invoke();
        }

        public bool Remove(T item)
        {
            bool removed;
            lock (_sync)
            {
                var items = new List<T>(_items);
                // Removes only the first equal item, and Changed is raised only when one was
                // found.
                removed = items.Remove(item);
                _items = items;
            }

            if (removed)
                Changed?.Invoke();
            return removed;
        }

        public void Clear()
        {
            bool hadItems;
            lock (_sync)
            {
                // Clearing an empty collection raises nothing.
                hadItems = _items.Count > 0;
                _items = new List<T>();
            }

            if (hadItems)
                Changed?.Invoke();
        }

        protected void Reset(IEnumerable<T> items)
        {
            // A null sequence resets to empty. Unlike Clear, Changed is raised even when the
            // contents did not change.
            lock (_sync)
                _items = new List<T>(items ?? new T[0]);
            Changed?.Invoke();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates whichever list is current at this call. Later writes swap in new lists
            // and leave this one as it was.
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
