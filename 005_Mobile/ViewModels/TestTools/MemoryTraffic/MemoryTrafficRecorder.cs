/*
 * Keeps a process-wide list of tracked objects, each saved with its short type name, the stack
 * trace at the time of tracking and a weak reference. Track appends, Reset clears and Allocations
 * hands out a copy, all under one lock on the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    /// <summary>
    /// Records tracked objects with the stack trace that made them and tells, through weak references,
    /// which of them were collected since.
    /// </summary>
    public static class MemoryTrafficRecorder
    {
        private static readonly List<Allocation> _allocations = new List<Allocation>();

        public static void Track(object instance)
        {
            // Built before taking the lock, so the stack capture does not hold it; a null instance
            // throws here. The weak reference leaves the object collectable.
            var allocation = new Allocation(instance.GetType().Name, Environment.StackTrace, new WeakReference(instance));
            lock (_allocations)
            {
                _allocations.Add(allocation);
            }
        }

        public static void Reset()
        {
            lock (_allocations)
            {
                _allocations.Clear();
            }
        }

        public static IReadOnlyList<Allocation> Allocations
        {
            get
            {
                lock (_allocations)
                {
                    // Returns a copy so callers can enumerate it while other threads keep
                    // tracking.
                    return _allocations.ToList();
                }
            }
        }

        public sealed class Allocation
        {
            private readonly WeakReference _reference;

            public Allocation(string typeName, string stackTrace, WeakReference reference)
            {
                TypeName = typeName;
                StackTrace = stackTrace;
                _reference = reference;
            }

            public string TypeName { get; }

            public string StackTrace { get; }

            /// <summary>
            /// Read anew on every access, so a saved Allocation turns collected once the object is
            /// reclaimed.
            /// </summary>
            public bool IsCollected => !_reference.IsAlive;
        }
    }
}
