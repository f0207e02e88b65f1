/*
 * Gives each registered tab view model a string key and finds it again by that key, all under one
 * lock, so any thread can call it.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    public class ActiveTabViewModelRegistry : IActiveTabViewModelRegistry
    {
        private readonly Dictionary<string, ITabViewModel> _viewModels = new Dictionary<string, ITabViewModel>();
        private readonly object _sync = new object();
        /// <summary>
        /// One counter for all types that is never reset, so a key is never reused after
        /// Unregister.
        /// </summary>
        private int _lastKey;

        public string Register(ITabViewModel viewModel)
        {
            lock (_sync)
            {
                if (TryGetKey(viewModel, out string key))
                {
                    return key;
                }

                // Example: if the first tab registered is an AssetsSettingsTabViewModel, it gets
                // AssetsSettingsTabViewModel#1.
                key = $"{viewModel.GetType().Name}#{++_lastKey}";
                _viewModels[key] = viewModel;
                return key;
            }
        }

        public void Unregister(ITabViewModel viewModel)
        {
            lock (_sync)
            {
                if (TryGetKey(viewModel, out string key))
                {
                    _viewModels.Remove(key);
                }
            }
        }

        public bool TryGetKey(ITabViewModel viewModel, out string key)
        {
            lock (_sync)
            {
                // A linear search by reference; with no match the default pair's Key is null,
                // which gives false. Register and Unregister call this while holding the lock,
                // which Monitor lets the same thread take again.
                key = _viewModels.FirstOrDefault(pair => ReferenceEquals(pair.Value, viewModel)).Key;
                return key != null;
            }
        }

        public bool TryGetViewModel(string key, out ITabViewModel viewModel)
        {
            lock (_sync)
            {
                return _viewModels.TryGetValue(key, out viewModel);
            }
        }
    }
}
