// Stand-in for Facebook's FacebookCallback.
namespace Xamarin.Facebook
{
    public interface IFacebookCallback
    {
        void OnCancel();

        void OnError(FacebookException error);

        void OnSuccess(Java.Lang.Object result);
    }
}
