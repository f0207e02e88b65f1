/*
 * Exposes one task that completes the first time TrySetCompleted is called.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{
    public class MvxInitializationTask : IMvxInitializationTask
    {
        private readonly TaskCompletionSource<bool> _completion =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task Instance => _completion.Task;

        /// <summary>
        /// Returns true only on the first call; later calls leave the task unchanged and return
        /// false.
        /// </summary>
        public bool TrySetCompleted()
        {
            return _completion.TrySetResult(true);
        }
    }
}
