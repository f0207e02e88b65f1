namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Makes the first navigation of the application.
    /// </summary>
    public interface IApplicationStartupHandler
    {
        bool IsStarted { get; }

        void Start();
    }
}
