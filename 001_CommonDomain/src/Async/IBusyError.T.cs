/*
 * Busy operation whose start takes a TParameter; it is contravariant, so an operation accepting a
 * base type can stand in for one accepting a derived type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    [SuppressMessage("ReSharper", "UnusedTypeParameter", Justification = "Planed for use")]
    public interface IBusyAsyncOperationWithParameter<in TParameter>
    {
        bool IsBusy { get; }

        event Action IsBusyChanged;

        Task<bool> TryStartAsync(TParameter parameter);
    }
}
