using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The search by name: shown while there is text, hiding it clears the text.
    /// </summary>
    public sealed class StrategyProvidersSearchViewModel : ViewModelBase, IStrategyProvidersSearchViewModel
    {
        private string _searchText;

        public StrategyProvidersSearchViewModel()
        {
            HideFilterCommand = new MobileCommand(() => SearchText = null);
        }

        public event Action SearchTextChanged;

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (SetProperty(ref _searchText, value))
                {
                    RaisePropertyChanged(nameof(IsSearchVisible));
                    SearchTextChanged?.Invoke();
                }
            }
        }

        public bool IsSearchVisible => !string.IsNullOrEmpty(_searchText);

        public IMobileCommand HideFilterCommand { get; }

        public bool Matches(string name)
        {
            return string.IsNullOrEmpty(_searchText) || name?.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
