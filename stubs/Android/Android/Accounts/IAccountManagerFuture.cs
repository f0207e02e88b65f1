// Stand-in for android.accounts.AccountManagerFuture.
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.Accounts
{
    public interface IAccountManagerFuture : IJavaObject
    {
        /// <summary>
        /// Only the async result is offered, unlike Android's future, which can also cancel and
        /// report completion.
        /// </summary>
        Task<Java.Lang.Object> GetResultAsync(long timeout, Java.Util.Concurrent.TimeUnit unit);
    }
}
