// Stand-in for Firebase Dynamic Links: no dynamic-link service is reachable, so an intent never yields a pending dynamic link.
using Android.Content;
using Android.Gms.Tasks;

namespace Firebase.DynamicLinks
{
    public sealed class FirebaseDynamicLinks : Java.Lang.Object
    {
        public static FirebaseDynamicLinks Instance { get; } = new FirebaseDynamicLinks();

        public Task GetDynamicLink(Intent intent) => Task.Completed(null);
    }
}
