// Stand-in for Facebook's CallbackManager.Factory.
namespace Xamarin.Facebook
{
    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManagerImpl();
    }
}
