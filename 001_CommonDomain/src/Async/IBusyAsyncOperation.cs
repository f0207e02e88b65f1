/*
 * Async operation with an IsBusy flag, its change event, and TryStartAsync returning a bool.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public interface IBusyAsyncOperation
    {
        bool IsBusy { get; }

        event Action IsBusyChanged;

        Task<bool> TryStartAsync();
    }
}
