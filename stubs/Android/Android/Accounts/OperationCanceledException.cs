// Stand-in for android.accounts.OperationCanceledException.
namespace Android.Accounts
{
    public class OperationCanceledException : Java.Lang.Exception
    {
        /// <summary>
        /// This is the only constructor here; Android's class can also be built without a message
        /// or with a cause.
        /// </summary>
        public OperationCanceledException(string message) : base(message)
        {
        }
    }
}
