namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
    public interface IMainApplicationIdleStateInitializer
    {
        /// <summary>
        /// Queues the services that are not needed for the first screen behind the work already
        /// queued on the main thread.
        /// </summary>
        void Start();
    }
}
