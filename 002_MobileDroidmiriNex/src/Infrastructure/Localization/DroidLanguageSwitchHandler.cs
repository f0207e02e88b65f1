/*
 * Applies a culture change to the Android UI. OnCurrentCultureChanged queues Apply on the main
 * thread dispatcher. Apply first checks whether the new culture's layout direction differs from
 * the main activity's. It then switches to the UI thread dispatcher. If the direction differs, it
 * recreates the main activity. Otherwise it raises the culture-changed notification so views can
 * refresh in place.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Localization;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Infrastructure.Localization;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    public class DroidLanguageSwitchHandler : LanguageSwitchBaseHandler
    {
        private readonly ICurrentCultureUIThreadNotificationService _cultureUIThreadNotificationService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPhoneCultureService _phoneCultureService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DroidLanguageSwitchHandler
        (
            ICurrentCultureService currentCultureService,
            ITopViewModelService topViewModelService,
            IUIThreadMainActivityProvider mainActivityProvider,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IPhoneCultureService phoneCultureService,
            ICurrentCultureUIThreadNotificationService cultureUIThreadNotificationService
        )
            : base(currentCultureService, topViewModelService)
        {
            // Asserts that the handler is constructed on the main thread.
            ThreadAssert.IsMain();

            _currentCultureService = currentCultureService;
            _mainActivityProvider = mainActivityProvider;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _phoneCultureService = phoneCultureService;
            _cultureUIThreadNotificationService = cultureUIThreadNotificationService;
        }

        public override void OnCurrentCultureChanged()
        {
            // The returned task is not awaited, so this method returns before Apply has run. Any
            // failure surfaces through the dispatcher, not to the caller.
            _mainThreadDispatcher.ExecuteAsync(async () => { await Apply(); },
                DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private async Task Apply()
        {
            // The direction check runs before the switch to the UI dispatcher, on whatever thread
            // the main thread dispatcher used.
            var shouldRecreateActivity =
                _phoneCultureService.CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(
                    _currentCultureService.GetCurrentCultureName());

            // Queued at High priority, so the recreate or notification runs ahead of
            // normal-priority UI work.
            await _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (shouldRecreateActivity)
                {
                    var mainActivity = _mainActivityProvider.MainActivity;
                    // With no main activity available, nothing happens: no recreate and no
                    // notification.
                    if (mainActivity == null)
                        return;

                    if (shouldRecreateActivity)
                    {
                        // Recreating rebuilds the activity, and its views pick up the new
                        // direction. The notification is not raised in this branch.
                        mainActivity.Recreate();
                        return;
                    }
                }
                else
                {
                    // The direction is unchanged, so listeners are told the culture changed
                    // instead of the activity being rebuilt.
                    _cultureUIThreadNotificationService.RaiseCurrentCultureChanged();
                }
            }, DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
