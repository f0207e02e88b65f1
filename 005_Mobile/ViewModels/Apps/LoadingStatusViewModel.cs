/*
 * Mirrors a loading status provider: IsLoading reads straight through, and each provider event
 * raises a change for it.
 */
using System;
using Common.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// Whether a repository is loading, for a screen's spinner.
    /// </summary>
    public sealed class LoadingStatusViewModel : ViewModelBase, IDisposable
    {
        private readonly ILoadingStatusProvider _provider;

        public LoadingStatusViewModel(ILoadingStatusProvider provider)
        {
            _provider = provider;
            _provider.IsLoadingChanged += OnIsLoadingChanged;
        }

        public bool IsLoading => _provider.IsLoading;

        public void Dispose()
        {
            // Without this unsubscribe, the provider's event keeps this view model reachable and
            // still notifying.
            _provider.IsLoadingChanged -= OnIsLoadingChanged;
        }

        private void OnIsLoadingChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
        }
    }
}
