/*
 * Reads the app's own package version name from the Android package manager once, at construction,
 * and exposes it unchanged through Version.
 */
using Android.App;
using Android.Content.PM;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ApplicationVersionProvider : IApplicationVersionProvider
    {
        public ApplicationVersionProvider()
        {
            var context = Application.Context;
            var appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);

            Version = appInfo.VersionName;
        }

        public string Version { get; }
    }
}
