namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>
    /// Keeps the network callback registered while the application is active.
    /// </summary>
    public interface IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor
    {
    }
}
