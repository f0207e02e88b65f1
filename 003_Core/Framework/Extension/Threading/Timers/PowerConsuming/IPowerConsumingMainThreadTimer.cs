namespace Core.Framework.Extension.Threading.Timers.PowerConsuming
{
    /// <summary>A main-thread timer that keeps the process busy while started (so use it sparingly).</summary>
    public interface IPowerConsumingMainThreadTimer : ITimer
    {
    }
}
