namespace Core.Framework.Extension.Threading.Timers
{
    /// <summary>A timer whose action runs on the UI thread.</summary>
    public interface IUIThreadTimer : ITimer
    {
    }
}
