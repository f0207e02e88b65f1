// Stand-in for Android.Runtime.ResourceIdManager (Xamarin.Android): the app's resource ids are final here, so nothing is updated.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
