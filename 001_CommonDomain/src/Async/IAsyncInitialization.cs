/*
 * Exposes an initialization task for callers to await.
 */
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public interface IAsyncInitialization
    {
        Task Initialization { get; }
    }
}
