// Stand-in for Xamarin.Essentials' AppInfo: answers from the stand-in device.
namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => Platform.AppContext.PackageName;
    }
}
