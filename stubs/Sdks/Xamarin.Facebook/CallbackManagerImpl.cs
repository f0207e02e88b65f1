// Stand-in for Facebook's CallbackManagerImpl: holds the callback of one login.
namespace Xamarin.Facebook
{
    internal sealed class CallbackManagerImpl : Java.Lang.Object, ICallbackManager
    {
        internal IFacebookCallback Callback { get; set; }
    }
}
