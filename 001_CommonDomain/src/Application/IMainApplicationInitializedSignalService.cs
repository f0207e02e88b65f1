/*
 * Exposes a task that callers await until main application initialization is done.
 */
using System.Threading.Tasks;
using Common.Domain.Async;

namespace Common.Domain.Application
{
    public interface IMainApplicationInitializedSignalService
    {
        Task Initialized { get; }
    }
}
