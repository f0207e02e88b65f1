/*
 * Combines other providers: it hooks each one's IsReadyChanged and recomputes its own flag from
 * all of them on every change.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Application.Ready
{
    /// <summary>
    /// Ready exactly while every wrapped provider is ready.
    /// </summary>
    public class ReadyStatusWrapper : ReadyStatusProviderBase, IReadyMonitorProvider
    {
        private readonly IReadyStatusProviderBase[] _providers;

        public ReadyStatusWrapper(params IReadyStatusProviderBase[] providers)
        {
            // A null array counts as no providers, and All over none is true, so such a wrapper is
            // ready at once.
            _providers = providers ?? new IReadyStatusProviderBase[0];
            foreach (IReadyStatusProviderBase provider in _providers)
                provider.IsReadyChanged += Update;
            // The first Update takes the providers' current state, since no change event may ever
            // come.
            Update();
        }

        public IEnumerable<IReadyStatusProvider> GetReadyMonitors()
        {
            // Only the providers that also implement IReadyStatusProvider are returned.
            return _providers.OfType<IReadyStatusProvider>();
        }

        private void Update()
        {
            IsReady = _providers.All(p => p.IsReady);
        }

        protected void DetachFromProviders()
        {
            foreach (IReadyStatusProviderBase provider in _providers)
                provider.IsReadyChanged -= Update;
        }
    }
}
