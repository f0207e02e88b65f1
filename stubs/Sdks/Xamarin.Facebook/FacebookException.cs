// Stand-in for Facebook's FacebookException.
namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.RuntimeException
    {
        /// <summary>
        /// Facebook's class also has constructors that take a cause.
        /// </summary>
        public FacebookException(string message) : base(message)
        {
        }
    }
}
