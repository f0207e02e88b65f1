// Stand-in for android.webkit.WebResourceError.
namespace Android.Webkit
{
    public class WebResourceError : Java.Lang.Object
    {
        /// <summary>
        /// A public constructor here; Android's class is abstract.
        /// </summary>
        public WebResourceError(ClientError errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public ClientError ErrorCode { get; }

        public string Description { get; }
    }
}
