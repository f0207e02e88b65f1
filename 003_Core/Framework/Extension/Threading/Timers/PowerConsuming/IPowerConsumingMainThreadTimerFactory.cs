using System;

namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
    public interface IPowerConsumingMainThreadTimerFactory
    {
        /// <summary>A timer calling <paramref name="onTick"/> on the main thread every <paramref name="interval"/>, started at once when <paramref name="isStarted"/>.</summary>
        IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool isStarted);
    }
}
