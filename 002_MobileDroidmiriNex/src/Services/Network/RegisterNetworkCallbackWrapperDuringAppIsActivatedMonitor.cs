/*
 * Ties the network callback's registration to the app's active state: Activated registers it with
 * the connectivity manager, and Deactivated unregisters it. The constructor subscribes first and
 * then calls OnActivated itself if the app is already active, so starting in the active state is
 * not missed.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.Network;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.miriNex.Services.Network
{
    /// <summary>
    /// Registers the network callback (a main-container service) on activation and unregisters it
    /// on deactivation. An activation before the main container exists registers once it does.
    /// </summary>
    public class RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor : IRegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor
    {
        private readonly IActiveApplicationState _activeApplicationState;

        public RegisterNetworkCallbackWrapperDuringAppIsActivatedMonitor(IActiveApplicationState activeApplicationState)
        {
            _activeApplicationState = activeApplicationState;
            _activeApplicationState.Activated += OnActivated;
            _activeApplicationState.Deactivated += OnDeactivated;
            if (_activeApplicationState.IsActive)
            {
                OnActivated();
            }
        }

        /// <summary>
        /// Looked up again on every use instead of being kept in a field.
        /// </summary>
        private static ConnectivityManager ConnectivityManager =>
            (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);

        /// <summary>
        /// This is async void because it is an event handler. If the resolver is not ready, the
        /// method waits for it and then stops if the app became inactive in the meantime.
        /// </summary>
        private async void OnActivated()
        {
            if (!Resolver.Instance.IsInitialized)
            {
                await Resolver.Instance.InitializedTask;
                if (!_activeApplicationState.IsActive)
                {
                    return;
                }
            }

            Resolver.Instance.Resolve<INetworkCallbackRegistrator>().Register(ConnectivityManager);
        }

        private void OnDeactivated()
        {
            // Registration happens only after the resolver is initialized, so before that point
            // there is nothing to unregister.
            if (Resolver.Instance.IsInitialized)
            {
                Resolver.Instance.Resolve<INetworkCallbackRegistrator>().Unregister(ConnectivityManager);
            }
        }
    }
}
