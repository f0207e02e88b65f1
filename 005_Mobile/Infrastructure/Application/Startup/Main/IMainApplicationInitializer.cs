/*
 * Contract for the step that initializes the main application.
 */
namespace Mobile.Infrastructure.Application.Startup.Main
{
    public interface IMainApplicationInitializer
    {
        void Initialize();
    }
}
