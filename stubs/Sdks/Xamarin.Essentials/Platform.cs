// Stand-in for Xamarin.Essentials' Platform: the stand-in device's application context.
using Android.Content;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Context AppContext => Android.App.Application.Context;
    }
}
