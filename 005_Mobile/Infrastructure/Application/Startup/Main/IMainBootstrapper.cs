namespace Mobile.Infrastructure.Application.Startup.Main
{
    public interface IMainBootstrapper
    {
        /// <summary>
        /// Builds the main container and starts the application on the calling (main) thread.
        /// </summary>
        void Initialize();
    }
}
