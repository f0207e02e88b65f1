using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    public interface IRootBootstrapper
    {
        /// <summary>
        /// Completes once the root services, MvvmCross and the main bootstrapper have been started.
        /// </summary>
        Task Initialization { get; }

        void StartInitialization();
    }
}
