/*
 * Builds an Android Bundle from either a tab view model or a back stack item.
 */
namespace Mobile.Droid.miriNex.Navigation;

using Android.OS;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;

public interface IDataContextBundleService
{
    Bundle PrepareBundle(ITabViewModel viewModel);
    Bundle PrepareBundle(IBackStackItem backStackItem);
}
