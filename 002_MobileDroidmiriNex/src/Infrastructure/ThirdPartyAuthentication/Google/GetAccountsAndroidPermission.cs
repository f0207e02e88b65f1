/*
 * Declares GET_ACCOUNTS as a Xamarin.Essentials platform permission and marks it as one that must
 * be requested at runtime.
 */
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GetAccountsAndroidPermission : Xamarin.Essentials.Permissions.BasePlatformPermission
    {
        public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new[]
        {
            (global::Android.Manifest.Permission.GetAccounts, true)
        };
    }
}
