// Stand-in for android.accounts.AccountManagerCallback.
using Android.Runtime;

namespace Android.Accounts
{
    public interface IAccountManagerCallback : IJavaObject
    {
        void Run(IAccountManagerFuture future);
    }
}
