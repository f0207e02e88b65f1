/*
 * Routes Android activity results to handlers by request code, through the single static Instance.
 * One-time handlers get a code from a rotating pool and are dropped on their first delivery. Range
 * handlers cover an inclusive span of codes and stay until the IDisposable they were given is
 * disposed. OnActivityResult snapshots both kinds under locks, then calls the matching one-time
 * handler and every range handler whose span contains the code. Reserved spans live in a sorted
 * set whose comparer treats overlapping spans as equal, so a clash is found with one lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Disposables;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
    public class ActivityResultsService : IActivityResultsService
    {
        /// <summary>
        /// Codes 1000 through 1998 are issued. 1999 is never handed out, because the counter resets
        /// as soon as it reaches that value.
        /// </summary>
        private const int OneTimeRequestCodesStart = 1000;
        private const int OneTimeRequestCodesEnd = 1999;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ActivityResultsService");
        public static readonly ActivityResultsService Instance = new ActivityResultsService();
        
        private readonly Dictionary<int, IActivityResultsHandler> _oneTimeHandlers;
        private readonly List<RangeHandlerInfo> _rangeHandlers;
        private readonly SortedSet<Range> _ranges;

        private int _currentOneTimeRequestCode;

        private ActivityResultsService()
        {
            _oneTimeHandlers = new Dictionary<int, IActivityResultsHandler>();
            _rangeHandlers = new List<RangeHandlerInfo>();
            // This pre-reserves the one-time pool. Range(1000, 999) spans 1000 to 1999, so
            // ReserveRequestCodesRange refuses any span that touches it.
            _ranges = new SortedSet<Range>
            {
                new Range(OneTimeRequestCodesStart, OneTimeRequestCodesEnd - OneTimeRequestCodesStart)
            };

            _currentOneTimeRequestCode = OneTimeRequestCodesStart;
        }

        public int RegisterOneTimeHandler(IActivityResultsHandler handler,
            [CallerMemberName] string callerName = "",
            [CallerFilePath] string callerFilePath = "")
        {
            lock (_oneTimeHandlers)
            {
                // Example: after 1998 is returned, the counter becomes 1999, reaches the end bound
                // and resets to 1000. If a handler for a recycled code is still pending,
                // Dictionary.Add throws.
                var requestCode = _currentOneTimeRequestCode;
                ++_currentOneTimeRequestCode;
                if (_currentOneTimeRequestCode >= OneTimeRequestCodesEnd)
                {
                    _currentOneTimeRequestCode = OneTimeRequestCodesStart;
                }

                _logger.Info($"Generated {nameof(requestCode)}: {requestCode} for {callerName} in {callerFilePath}");

                _oneTimeHandlers.Add(requestCode, handler);

                return requestCode;
            }
        }
        
        public IDisposable RegisterRangeHandler(IActivityResultsHandler handler,
            int requestCodesStart,
            int requestCodesEnd,
            [CallerMemberName] string callerName = "",
            [CallerFilePath] string callerFilePath = "")
        {
            //Atomic operation
            lock (_rangeHandlers)
            {
                _logger.Info($"Registering handler for {callerName} in {callerFilePath}");
                
                // In OnActivityResult both bounds are inclusive. This list is never checked
                // against _ranges, so reserving a span has to be done with a separate call.
                var handlerInfo = new RangeHandlerInfo(handler, requestCodesStart, requestCodesEnd);
                _rangeHandlers.Add(handlerInfo);
                
                // Removal finds this exact entry by reference. Registering the same handler twice
                // therefore creates two entries, each removed on its own.
                return new RelayDisposable(() => { RemoveRange(handlerInfo); });
            }
        }

        /// <summary>
        /// Example: with 1000–1999 reserved, (1999, 10) compares equal and is refused, while (2000,
        /// 10) compares greater and is added.
        /// </summary>
        public bool ReserveRequestCodesRange(int requestCodesStart, int length)
        {
            var range = new Range(requestCodesStart, length);

            if (_ranges.TryGetValue(range, out var existRange))
            {
                _logger.Warn($"Can't reserve range({range}) because already exist range({existRange})");
                return false;
            }

            _ranges.Add(range);
            return true;
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            IActivityResultsHandler handler;
            RangeHandlerInfo[] rangeHandlers;
            // The locks are always taken in this order, _rangeHandlers then _oneTimeHandlers;
            // every other method takes only one of them.
            lock (_rangeHandlers)
            {
                lock (_oneTimeHandlers)
                {
                    // The entry is removed before the call, so a one-time handler fires at most
                    // once even if the same code arrives again.
                    if (_oneTimeHandlers.TryGetValue(requestCode, out handler))
                    {
                        _oneTimeHandlers.Remove(requestCode);
                    }

                    // This copy lets the handlers run outside the locks and lets them dispose
                    // their own registrations during the loop.
                    rangeHandlers = _rangeHandlers.ToArray();
                }
            }
            
            _logger.Info($"Activity result received:  {requestCode}, {resultCode}, {data}");

            // A one-time match does not stop range delivery; matching range handlers still run
            // afterwards.
            if (handler != null)
            {
                _logger.Info($"Invoking a handler {handler} for {requestCode}");
                handler.OnActivityResult(requestCode, resultCode, data);
            }
            else if (rangeHandlers.Length == 0)
            {
                // This warning appears only when nothing at all is registered. If range handlers
                // exist but none of them cover the code, nothing is logged.
                _logger.Warn($"No one-time handler found and no permanent handlers registered. Skipping result for {requestCode}");
            }

            if (rangeHandlers.Length != 0)
            {
                _logger.Info($"Invoking permanent handlers for {requestCode}");
                
                foreach (var handlerInfo in rangeHandlers
                    .Where(info => info.RequestCodeStart <= requestCode &&
                                   requestCode <= info.RequestCodeEnd))
                {
                    handlerInfo.ActivityResultsHandler.OnActivityResult(requestCode, resultCode, data);
                }
            }
        }

        private void RemoveRange(RangeHandlerInfo handler)
        {
            lock (_rangeHandlers)
            {
                _rangeHandlers.Remove(handler);
            }
        }

        private class RangeHandlerInfo
        {
            public RangeHandlerInfo(IActivityResultsHandler activityResultsHandler, int requestCodeStart, int requestCodeEnd)
            {
                ActivityResultsHandler = activityResultsHandler;
                RequestCodeStart = requestCodeStart;
                RequestCodeEnd = requestCodeEnd;
            }

            public IActivityResultsHandler ActivityResultsHandler { get; }

            public int RequestCodeStart { get; }

            public int RequestCodeEnd { get; }
        }

        [DebuggerDisplay("Start = {_start}, End = {_start + _length}, Length = {_length}")]
        private readonly struct Range : IComparable<Range>, IEquatable<Range>
        {
            private readonly int _start;
            private readonly int _length;

            public Range(int start, int length)
            {
                _start = start;
                _length = length;
            }

            /// <summary>
            /// The comparisons are strict, so spans that only touch also return 0. Example: (1000,
            /// 999) ends at 1999 and (1999, 10) starts there, so neither test passes and the result
            /// is 0.
            /// </summary>
            public int CompareTo(Range other)
            {
                if (_start + _length < other._start)
                {
                    return -1;
                }

                if (_start > other._start + other._length)
                {
                    return 1;
                }

                return 0;
            }

            public bool Equals(Range other) => CompareTo(other) == 0;

            public override bool Equals(object obj)
            {
                if (obj is Range range)
                {
                    return Equals(range);
                }

                return false;
            }

            /// <summary>
            /// SortedSet lookups use CompareTo and ignore this hash, which is based on the start
            /// only.
            /// </summary>
            public override int GetHashCode() => _start;

            public override string ToString()
            {
                return $"Start = {_start}, End = {_start + _length}, Length = {_length}";
            }
        }
    }
}
