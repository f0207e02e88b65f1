/*
 * Holds the search text and whether the search bar is visible. Setting a different text raises
 * SearchTextChanged, which list tabs use to rebuild. Hiding the bar clears the text first.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The search by name: shown from the toolbar, hiding it clears the text.
    /// </summary>
    public sealed class StrategyProvidersSearchViewModel : ViewModelBase, IStrategyProvidersSearchViewModel
    {
        private string _searchText;
        private bool _isSearchVisible;

        public StrategyProvidersSearchViewModel()
        {
            HideFilterCommand = new MobileCommand(() =>
            {
                // Clearing first raises SearchTextChanged when text was present, so the list
                // widens back before the bar closes.
                SearchText = null;
                IsSearchVisible = false;
            });
            ShowSearchCommand = new MobileCommand(() => IsSearchVisible = true, () => !IsSearchVisible);
        }

        public event Action SearchTextChanged;

        public string SearchText
        {
            get => _searchText;
            set
            {
                // The event is raised only when SetProperty reports a change, so setting the same
                // text again raises nothing.
                if (SetProperty(ref _searchText, value))
                {
                    SearchTextChanged?.Invoke();
                }
            }
        }

        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            private set => SetProperty(ref _isSearchVisible, value);
        }

        public IMobileCommand HideFilterCommand { get; }

        public IMobileCommand ShowSearchCommand { get; }

        public bool Matches(string name)
        {
            // Empty text matches everything, even a null name. Otherwise a null name fails, and
            // other names match by culture-aware, case-insensitive substring, so "gold" matches
            // "Golden Trend".
            return string.IsNullOrEmpty(_searchText) || name?.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
