namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Runs work on the platform's UI thread.
    /// </summary>
    public interface IUIThreadDispatcher : IThreadDispatcher
    {
    }
}
