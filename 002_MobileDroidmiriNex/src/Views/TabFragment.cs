/*
 * A base fragment for tabs. After view state is restored, it takes a key from the fragment
 * arguments, looks up the matching view model in the active-tab registry, and sets that view model
 * as the data context. A missing key or registry entry only logs a warning and leaves the data
 * context as it was.
 */
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Base.Tabs;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class TabFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : class, ITabViewModel
    {
        private string _dataContextKey;

        /// <summary>
        /// Only a non-null value stays cached. If the argument is absent, every access reads the
        /// arguments again.
        /// </summary>
        private string DataContextKey =>
            _dataContextKey ?? (_dataContextKey =
                Arguments.GetString("TabDataContextKey"));

        public override void OnViewStateRestored(Android.OS.Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

            if (TryToResolveViewModel(out var viewModel))
            {
                DataContext = viewModel;
            }
        }

        private bool TryToResolveViewModel(out TViewModel viewModel)
        {
            if (DataContextKey.IsNullOrEmpty())
            {
                Logger.Warn($"Could not find view model key in bundle");
                viewModel = default;
                return false;
            }

            if (!Resolver.Instance.Resolve<IActiveTabViewModelRegistry>().TryGetViewModel(DataContextKey, out var vm))
            {
                Logger.Warn($"Could not find view model for key '{DataContextKey}'");
                viewModel = default;
                return false;
            }

            // The cast throws if the registry holds a different view model type under this key.
            viewModel = (TViewModel) vm;
            return true;
        }
    }
}
