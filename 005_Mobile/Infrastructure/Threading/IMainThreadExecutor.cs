namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the thread that owns the view models and the domain.
    /// </summary>
    public interface IMainThreadExecutor : IThreadExecutor
    {
    }
}
