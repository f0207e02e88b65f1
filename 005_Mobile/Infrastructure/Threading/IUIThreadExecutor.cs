namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the thread that owns the views.
    /// </summary>
    public interface IUIThreadExecutor : IThreadExecutor
    {
    }
}
