/*
 * Returns the current Firebase instance ID token, read synchronously and wrapped in an already
 * completed task.
 */
using System.Threading.Tasks;
using Firebase.Iid;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    public class PushTokenSource : IPushTokenSource
    {
        public Task<string> GetTokenAsync()
        {
            return Task.FromResult(FirebaseInstanceId.Instance.Token);
        }
    }
}
