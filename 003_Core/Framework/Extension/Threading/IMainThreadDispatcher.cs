namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Runs work on the app's main (domain) thread.
    /// </summary>
    public interface IMainThreadDispatcher : IThreadDispatcher
    {
    }
}
