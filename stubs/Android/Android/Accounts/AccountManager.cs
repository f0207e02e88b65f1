// Stand-in for android.accounts.AccountManager: the stand-in device holds no accounts, so token requests end cancelled.
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Accounts
{
    public class AccountManager : Java.Lang.Object
    {
        private static readonly AccountManager _instance = new AccountManager();

        private AccountManager()
        {
        }

        public static AccountManager Get(Context context) => _instance;

        /// <summary>
        /// The callback and handler are ignored, and every request fails as cancelled. Android
        /// calls the callback once the request completes.
        /// </summary>
        public IAccountManagerFuture GetAuthToken(Account account, string authTokenType, Bundle options, Activity activity, IAccountManagerCallback callback, Handler handler) =>
            new NoAccountFuture();

        private sealed class NoAccountFuture : Java.Lang.Object, IAccountManagerFuture
        {
            public System.Threading.Tasks.Task<Java.Lang.Object> GetResultAsync(long timeout, Java.Util.Concurrent.TimeUnit unit) =>
                System.Threading.Tasks.Task.FromException<Java.Lang.Object>(new OperationCanceledException("No account on this device"));
        }
    }
}
