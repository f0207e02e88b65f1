/*
 * Builds Android Bundle arguments that each hold one string key. For a tab view model, the key is
 * the one the active-tab registry holds for it. For a back stack item, the key is the item's Id.
 */
using Android.OS;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.miriNex.Navigation
{
    public class DataContextBundleService : IDataContextBundleService
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public DataContextBundleService(IActiveTabViewModelRegistry activeTabViewModelRegistry)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
        }

        public Bundle PrepareBundle(ITabViewModel viewModel)
        {
            var bundle = new Bundle();

            // When the registry has no key for this view model, the bundle is still returned, just
            // empty, instead of failing.
            if (_activeTabViewModelRegistry.TryGetKey(viewModel, out var subtabDataContextKey))
            {
                bundle.PutString("TabDataContextKey", subtabDataContextKey);
            }

            return bundle;
        }

        public Bundle PrepareBundle(IBackStackItem backStackItem)
        {
            var bundle = new Bundle();
            // The Id is stored with no null check, so a null Id is put into the bundle as is.
            bundle.PutString("BackStackItemKey", backStackItem.Id);
            return bundle;
        }
    }
}
