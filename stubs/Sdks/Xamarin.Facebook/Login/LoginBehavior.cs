// Stand-in for Facebook's LoginBehavior.
namespace Xamarin.Facebook.Login
{
    public enum LoginBehavior
    {
        NativeWithFallback,
        NativeOnly,
        KatanaOnly,
        WebOnly,
        DialogOnly
    }
}
