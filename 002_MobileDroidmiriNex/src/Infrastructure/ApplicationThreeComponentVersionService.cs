/*
 * Reports the installed package's version name, read once from the package manager when the
 * service is constructed.
 */
using Android.App;

using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class ApplicationThreeComponentVersionService : IApplicationThreeComponentVersionService
    {
        public string Version { get; }
            = Application.Context.PackageManager.GetPackageInfo(
                Application.Context.PackageName
                , 0).VersionName;
    }
}
