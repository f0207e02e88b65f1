namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Frees memory when the system asks for it.
    /// </summary>
    public interface IDroidMemoryCleanupUIThreadService
    {
    }
}
