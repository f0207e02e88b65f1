/*
 * Holds the current IBlotterFilter with an initialized flag and its change event, and reports
 * loading and ready status. UpdateFilterAsync takes a complete filter and returns a success flag.
 * Partial changes go through IBlotterFilterPartialUpdateService instead.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;

namespace Common.Domain.Blotter.Filter
{
    public interface IBlotterFilterRepository : IReadyStatusProviderExtended, ILoadingStatusProvider
    {
        bool IsFilterInitialized { get; }
        IBlotterFilter Filter { get; }
        Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken);
        void Refresh();

        event Action IsFilterInitializedChanged;
    }
}
