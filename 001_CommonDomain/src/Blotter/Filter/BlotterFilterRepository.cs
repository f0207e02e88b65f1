using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter.Filter
{
    /// <summary>
    /// The feed's filter, kept on this device for the session: nothing is excluded until the user
    /// changes it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBlotterFilterRepository), typeof(BlotterFilterRepository))]
    public class BlotterFilterRepository : ReadyStatusProviderBase, IBlotterFilterRepository
    {
        public BlotterFilterRepository()
        {
            Filter = new BlotterFilter(null, null, null, null, null, null, null);
            IsReady = true;
        }

        public bool IsFilterInitialized => true;

        public IBlotterFilter Filter { get; private set; }

        public bool IsLoading => false;

        public event Action IsFilterInitializedChanged;

        public event Action IsLoadingChanged;

        /// <summary>Raised after the filter is changed.</summary>
        public event Action FilterChanged;

        public Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken)
        {
            if (cancellationToken?.IsCanceled == true)
            {
                return Task.FromResult(false);
            }

            Filter = filter ?? throw new ArgumentNullException(nameof(filter));
            FilterChanged?.Invoke();
            return Task.FromResult(true);
        }

        /// <summary>The filter lives on this device only, so there is nothing to load again.</summary>
        public void Refresh()
        {
        }
    }
}
