// Stand-in for android.content.pm.PackageManager: knows the app's own package and launcher activity only.
using System.Linq;
using Android.App;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        /// <summary>
        /// Any package name gets this app's version here; Android throws NameNotFoundException for
        /// unknown packages.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo(packageName, Device.VersionName);

        public System.Collections.Generic.IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) =>
            intent.ResolveActivityInfo(this, 0) is ActivityInfo info ? new[] { new ResolveInfo(info) } : new ResolveInfo[0];

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = Device.LauncherActivity;
            return launcher == null ? null : new Intent(Device.Application, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
        }
    }
}
