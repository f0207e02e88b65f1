/*
 * Builds Google token receivers, each one sharing the injected activity results service, UI-thread
 * main activity provider and UI-thread dispatcher. Every Create call returns a new receiver, and
 * no receiver is cached or reused. The arguments are passed in the receiver's order, which differs
 * from this constructor's parameter order.
 */
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.miriNex.Services.MainActivity;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenReceiverFactory : IGoogleTokenReceiverFactory
    {
        private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public GoogleTokenReceiverFactory(IActivityResultsService activityResultsService, 
            IUIThreadMainActivityProvider uiThreadMainActivityProvider, 
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IGoogleTokenReceiver Create()
        {
            return new GoogleTokenReceiver(_activityResultsService, _uiThreadMainActivityProvider, _uiThreadDispatcher);
        }
    }
}
