using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Decides when and on which thread the main bootstrapper runs.
    /// </summary>
    public interface IMainBootstrapperInitializationStrategy
    {
        Task RunAsync(IMainBootstrapper mainBootstrapper);
    }
}
