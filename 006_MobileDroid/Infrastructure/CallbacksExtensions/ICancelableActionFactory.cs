namespace Mobile.Droid.Infrastructure.CallbacksExtensions
{
    /// <summary>
    /// Makes platform callbacks that can be cancelled before they run.
    /// </summary>
    public interface ICancelableActionFactory
    {
    }
}
