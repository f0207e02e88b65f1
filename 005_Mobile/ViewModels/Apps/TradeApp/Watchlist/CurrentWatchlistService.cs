using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// Follows the list of watchlists: keeps the chosen one while it exists (matched by key, as the
    /// list is rebuilt on every change), else falls back to the first.
    /// </summary>
    [Export(typeof(ICurrentWatchlistService), InstanceKind.SingleInstance)]
    public class CurrentWatchlistService : ICurrentWatchlistService, IDisposable
    {
        private readonly IAllWatchlistRepository _repository;
        private IWatchlistModel _current;

        public CurrentWatchlistService(IAllWatchlistRepository repository)
        {
            _repository = repository;
            _repository.Items.Changed += OnItemsChanged;
            OnItemsChanged();
        }

        public event Action CurrentChanged;

        public IWatchlistModel Current
        {
            get => _current;
            set
            {
                if (ReferenceEquals(_current, value))
                {
                    return;
                }

                _current = value;
                CurrentChanged?.Invoke();
            }
        }

        public void Dispose()
        {
            _repository.Items.Changed -= OnItemsChanged;
        }

        private void OnItemsChanged()
        {
            string key = _current?.Key;
            Current = _repository.Items.FirstOrDefault(w => w.Key == key) ?? _repository.Items.FirstOrDefault();
        }
    }
}
