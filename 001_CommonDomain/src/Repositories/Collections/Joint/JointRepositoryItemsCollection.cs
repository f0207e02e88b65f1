/*
 * Presents several item collections as one. The count is the sum of the parts, enumeration walks
 * the parts in array order, and a change in any part is raised as this collection's change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Joint
{
    public sealed class JointRepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        private readonly IRepositoryItems<T>[] _parts;

        public JointRepositoryItemsCollection(IRepositoryItems<T>[] parts)
        {
            _parts = parts;
            // A null array or a null part throws here, since every part is subscribed at once.
            foreach (IRepositoryItems<T> part in _parts)
                part.Changed += RaiseChanged;
        }

        public event Action Changed;

        public int Count => _parts.Sum(part => part.Count);

        private void RaiseChanged()
        {
            Changed?.Invoke();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Each part is copied to a list and the result is flattened into a further list, so
            // the enumerator runs on a snapshot. Parts [a, b] and [c] give a, b, c.
            return _parts.SelectMany(part => part.ToList()).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
