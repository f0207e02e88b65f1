using System;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Extensions
{
    public static class WaitHandleExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WaitHandleExtensions));
        private static readonly TimeSpan _logAfter = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Waits for the handle; when that takes longer than a second, logs the reason once and
        /// keeps waiting.
        /// </summary>
        public static void WaitOneWithLog(this WaitHandle waitHandle, string reason)
        {
            if (waitHandle.WaitOne(_logAfter))
            {
                return;
            }

            _logger.Warn($"Still waiting: {reason}");
            waitHandle.WaitOne();
        }
    }
}
