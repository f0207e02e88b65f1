using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Common.Domain.Application;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using Firebase.DynamicLinks;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Infrastructure.Analytic.BranchIO;
using Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents;
using Mobile.Droid.miriNex.Infrastructure.DeepLinks;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Notifications;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Menu;
using Mobile.Infrastructure.Providers.Deeplinks;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The launcher: hosts the back stack's fragments between the action bar and the bottom navigation, hands back
    /// presses to the navigation service and the links it is started with (a deep link, a notification, another app)
    /// to the deep-link provider.
    /// </summary>
    [Activity]
    public class MainActivity : BindableActivity<IDroidMenuViewModel>
    {
        private FragmentManagerAdapter _fragmentManagerAdapter;

        public IBackStackViewsManagerAdapter FragmentManagerAdapterForTutorial => _fragmentManagerAdapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            // The drawer's side menu shows this activity's menu view model once it is resolved.
            BindingContext.DataContextChanged += (sender, args) =>
                FindViewById<MenuNavigationView>(Resource.Id.mainMenuNavigationView).DataContext = ViewModel;

            RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>().SetActivity(this);
            _fragmentManagerAdapter = new FragmentManagerAdapter(SupportFragmentManager, RootResolver.Instance.Resolve<IUIThreadNavigationEvents>());

            // The action bar, the notification panel and the bottom navigation get their view models from the main
            // container once it is ready, as the back stack does below.
            SetDataContextWhenInitialized<IActionBarViewModel>(viewModel => FindViewById<ActionBarView>(Resource.Id.mainActionBarView).DataContext = viewModel);
            SetDataContextWhenInitialized<INotificationPanelViewModel>(viewModel => FindViewById<NotificationPanelView>(Resource.Id.mainNotificationPanelView).DataContext = viewModel);
            SetDataContextWhenInitialized<IBottomMenuViewModel>(viewModel => FindViewById<BottomMenuView>(Resource.Id.mainBottomMenuView).DataContext = viewModel);

            // The activator needs the main container, so the back stack attaches once services are ready;
            // screens opened before that are replayed.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
            {
                var activator = new MainActivityFragmentActivator(this, Resolver.Instance.Resolve<IDataContextBundleService>());
                RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(
                    () => RootResolver.Instance.Resolve<IUIThreadBackStackViewsManager>().Attach(_fragmentManagerAdapter, activator));
            });

            DroidBranchService.InitializeIfNeeded(this);
            HandleLink(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            HandleLink(intent);
        }

        private static void SetDataContextWhenInitialized<TViewModel>(Action<TViewModel> setDataContext)
        {
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
            {
                var viewModel = Resolver.Instance.Resolve<TViewModel>();
                RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => setDataContext(viewModel));
            });
        }

        public override void OnBackPressed()
        {
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() =>
            {
                if (!Resolver.Instance.Resolve<INavigationService>().GoBack())
                {
                    RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(Finish);
                }
            });
        }

        private void HandleLink(Intent intent)
        {
            IDictionary<string, string> parameters = IntentParameterTranslator.Translate(intent);
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() => Resolver.Instance.Resolve<IDeeplinkProvider>().Handle(parameters));
            FirebaseDynamicLinks.Instance.GetDynamicLink(intent).AddOnSuccessListener(this, new FirebaseDynamicLinksSuccessListener(
                link => Resolver.Instance.ExecuteInMainThreadWhenInitialized(
                    () => Resolver.Instance.Resolve<IDeeplinkProvider>().Handle(new Dictionary<string, string> { { "deeplink", link } }))));
        }

        /// <summary>Results of activities started for a result (Google sign-in among them) go to their handlers.</summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActivityResultsService.Instance.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnDestroy()
        {
            RootResolver.Instance.Resolve<IUIThreadBackStackViewsManager>().Detach(_fragmentManagerAdapter);
            RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>().OnActivityDestroyed(this);

            base.OnDestroy();
        }
    }
}
