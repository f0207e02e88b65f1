using System;

namespace Core.Framework.Extension.Threading.Timers
{
    /// <summary>
    /// Calls its action every interval while started.
    /// </summary>
    public interface ITimer : IDisposable
    {
        bool IsStarted { get; }

        void Start();

        void Stop();
    }
}
