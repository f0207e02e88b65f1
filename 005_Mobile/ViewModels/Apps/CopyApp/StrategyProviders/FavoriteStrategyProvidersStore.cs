using System;
using System.Collections.Generic;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// The strategies the user marked as favourite.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FavoriteStrategyProvidersStore))]
    public sealed class FavoriteStrategyProvidersStore
    {
        private readonly List<IStrategyProvider> _favorites = new List<IStrategyProvider>();

        public event Action Changed;

        public IReadOnlyList<IStrategyProvider> Favorites => _favorites;

        public bool IsFavorite(IStrategyProvider strategyProvider) => _favorites.Exists(s => s.Id == strategyProvider.Id);

        public void Toggle(IStrategyProvider strategyProvider)
        {
            if (IsFavorite(strategyProvider))
            {
                _favorites.RemoveAll(s => s.Id == strategyProvider.Id);
            }
            else
            {
                _favorites.Add(strategyProvider);
            }

            Changed?.Invoke();
        }
    }
}
