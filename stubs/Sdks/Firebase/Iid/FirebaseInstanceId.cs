// Stand-in for Firebase Instance ID: no push token is ever issued here.
namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        private FirebaseInstanceId()
        {
        }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token => null;
    }
}
