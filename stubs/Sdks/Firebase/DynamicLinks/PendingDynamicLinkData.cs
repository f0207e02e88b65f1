// Stand-in for Firebase Dynamic Links' result: the deep link a test hands in.
namespace Firebase.DynamicLinks
{
    public sealed class PendingDynamicLinkData : Java.Lang.Object
    {
        public PendingDynamicLinkData(Android.Net.Uri link)
        {
            Link = link;
        }

        public Android.Net.Uri Link { get; }
    }
}
