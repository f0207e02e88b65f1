using System;

namespace Core.Framework.Extension.Threading.Timers
{
    public interface IUIThreadTimerFactory
    {
        /// <summary>A stopped timer calling <paramref name="onTick"/> on the UI thread every <paramref name="interval"/>.</summary>
        IUIThreadTimer CreateUIThreadTimer(Action onTick, TimeSpan interval);
    }
}
