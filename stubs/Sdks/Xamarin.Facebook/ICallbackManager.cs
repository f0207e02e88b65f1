// Stand-in for Facebook's CallbackManager.
namespace Xamarin.Facebook
{
    public interface ICallbackManager
    {
    }
}
