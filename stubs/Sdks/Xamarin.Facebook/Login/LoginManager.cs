// Stand-in for Facebook's LoginManager: there is no Facebook app or site here, so every login is cancelled.
using System.Collections.Generic;
using Sdks;

namespace Xamarin.Facebook.Login
{
    public sealed class LoginManager : Java.Lang.Object
    {
        private const string Tag = "FacebookLogin";

        private LoginManager()
        {
        }

        public static LoginManager Instance { get; } = new LoginManager();

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            ((CallbackManagerImpl)callbackManager).Callback = callback;
        }

        /// <summary>
        /// Ignores the behavior, which Facebook's LoginManager keeps for later logins.
        /// </summary>
        public LoginManager SetLoginBehavior(LoginBehavior loginBehavior) => this;

        public void LogInWithReadPermissions(AndroidX.Fragment.App.Fragment fragment, ICallbackManager callbackManager, ICollection<string> permissions)
        {
            SdkLog.Write(Tag, $"log in ({string.Join(",", permissions)}): not available, cancelled");
            ((CallbackManagerImpl)callbackManager).Callback?.OnCancel();
        }

        /// <summary>
        /// Only logs; Facebook's clears the access token.
        /// </summary>
        public void LogOut() => SdkLog.Write(Tag, "log out");
    }
}
