/*
 * Creates fragments for back stack items and tab view models. The view model type is mapped to a
 * fragment type, and that type's Java class name is passed to Fragment.Instantiate with the main
 * activity and a bundle built by the data-context bundle service. Back stack items come back as
 * IBackStackView, while tab view models come back as a plain Fragment.
 */
using System;
using Android.OS;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Mobile.Droid.miriNex.Navigation
{
    public sealed class MainActivityFragmentActivator : IBackStackViewActivator
    {
        private readonly IDataContextBundleService _dataContextBundleService;
        private readonly MainActivity _mainActivity;

        public MainActivityFragmentActivator(MainActivity mainActivity, IDataContextBundleService dataContextBundleService)
        {
            _mainActivity = mainActivity;
            _dataContextBundleService = dataContextBundleService;
        }

        public IBackStackView Create(IBackStackItem backStackItem)
        {
            ThreadAssert.IsUI();

            var bundle = _dataContextBundleService.PrepareBundle(backStackItem);
            // The item's declared ViewModelType chooses the fragment. The bundle passes only the
            // item's Id, not the view model.
            return InstantiateFragment(backStackItem.ViewModelType, bundle).CastTo<IBackStackView>();
        }

        public Fragment Create(ITabViewModel tabViewModel)
        {
            var bundle = _dataContextBundleService.PrepareBundle(tabViewModel);
            // This uses the runtime type of the tab view model, so a derived view model is mapped
            // by its own type rather than by the interface type.
            return InstantiateFragment(tabViewModel.GetType(), bundle);
        }

        private Fragment InstantiateFragment(Type viewModelType, Bundle bundle)
        {
            var fragmentType = ViewModelToFragmentTypeMap.GetFragmentTypeForViewModel(viewModelType);
            // Fragment.Instantiate takes a Java class name, so the .NET type is converted through
            // its Java class peer.
            var fragmentClassName = Class.FromType(fragmentType).Name;
            return Fragment.Instantiate(_mainActivity, fragmentClassName, bundle);
        }
    }
}
