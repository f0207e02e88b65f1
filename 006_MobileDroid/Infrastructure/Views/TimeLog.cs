/*
 * Start names the timing scope after the owner's runtime type and the calling member, and the
 * scope's stopwatch runs from its construction until Dispose writes the log line, so the logged
 * time covers whatever runs between Start and Dispose.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Logs how long a view's step took when the returned scope is disposed.
    /// </summary>
    public static class TimeLog
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TimeLog));

        /// <summary>
        /// CallerMemberName fills step, so a call from OnCreate on a MainFragment names the scope
        /// MainFragment.OnCreate; a null owner throws.
        /// </summary>
        public static IDisposable Start(object owner, [CallerMemberName] string step = null)
        {
            return new Scope($"{owner.GetType().Name}.{step}");
        }

        private sealed class Scope : IDisposable
        {
            private readonly string _name;
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

            public Scope(string name)
            {
                _name = name;
            }

            public void Dispose()
            {
                _logger.Info($"{_name} took {_stopwatch.ElapsedMilliseconds} ms");
            }
        }
    }
}
