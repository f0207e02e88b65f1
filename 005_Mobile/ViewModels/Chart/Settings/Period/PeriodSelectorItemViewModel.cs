/*
 * Each item shows its period as text and keeps the selection flag it was given. ApplyCommand hands
 * the period to the tab's apply callback, and ToggleIsFavoriteCommand adds or removes the period
 * in the favourites service. IsFavorite is read from the favourites list each time. The item
 * listens to that list's changes to re-raise IsFavorite, so it must be disposed to unsubscribe.
 */
using System;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Converters;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// One period of a period selector tab: applying picks it for the chart, the star keeps it among the favourites.
    /// </summary>
    public sealed class PeriodSelectorItemViewModel : ViewModelBase, IPeriodSelectorItemViewModel, IDisposable
    {
        private readonly ChartFramePeriod _period;
        private readonly IFavoriteChartFramePeriodPersistenceService _favorites;

        public PeriodSelectorItemViewModel(ChartFramePeriod period,
                                           bool isSelected,
                                           IFavoriteChartFramePeriodPersistenceService favorites,
                                           Action<ChartFramePeriod> apply)
        {
            _period = period;
            _favorites = favorites;
            // Fixed at construction; a later selection does not update it.
            IsSelected = isSelected;
            Text = ChartFramePeriodToStringConverter.Instance.Convert(period);
            ApplyCommand = new MobileCommand(() => apply(_period));
            ToggleIsFavoriteCommand = new MobileCommand(ToggleIsFavorite);
            _favorites.Items.Changed += OnFavoritesChanged;
        }

        public string Text { get; }

        public bool IsSelected { get; }

        /// <summary>
        /// Nothing is cached, so the star also follows changes made through other items.
        /// </summary>
        public bool IsFavorite => _favorites.Items.Contains(_period);

        public IMobileCommand ApplyCommand { get; }

        public IMobileCommand ToggleIsFavoriteCommand { get; }

        public void Dispose()
        {
            _favorites.Items.Changed -= OnFavoritesChanged;
        }

        private void ToggleIsFavorite()
        {
            // The toggle decides by the current list; the property change arrives through the
            // Changed event, not from here.
            if (IsFavorite)
            {
                _favorites.RemoveFavorite(_period);
            }
            else
            {
                _favorites.AddFavorite(_period);
            }
        }

        private void OnFavoritesChanged() => RaisePropertyChanged(nameof(IsFavorite));
    }
}
