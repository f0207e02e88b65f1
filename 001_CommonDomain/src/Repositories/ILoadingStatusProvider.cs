/*
 * Exposes whether a load is running and raises an event whenever that flag changes.
 */
using System;

namespace Common.Domain.Repositories
{
    public interface ILoadingStatusProvider
    {
        bool IsLoading { get; }

        event Action IsLoadingChanged;
    }
}
