/*
 * Sets the window's layout direction on Android versions before N, and only when the resolved
 * culture service has a value and reports that the phone and app cultures differ.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Common.Domain.Application;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    // Workaround for https://devzone.xamarin.com/issue/37578
    public static class ActivityExtensions
    {
        public static void InitLayoutDirection(this Activity activity) {
            // On N and later the method does nothing.
            if (Build.VERSION.SdkInt < BuildVersionCodes.N)
            {
                var phoneSettingsService = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();

                if (!phoneSettingsService.HasValue)
                    return;

                if (!phoneSettingsService.IsPhoneCultureDiffersFromAppCulture)
                    return;
                
                // The direction comes from the service's right-to-left flag and is applied to the
                // decor view, so it reaches the whole window's view tree.
                activity.Window.NotNull().DecorView.LayoutDirection = phoneSettingsService.IsRightToLeftLayout ? LayoutDirection.Rtl : LayoutDirection.Ltr;
            }
        }

    }

}
