// Stand-in for MvvmCross: base of the UI-thread dispatchers; the one set up last is Instance.
using System;
using System.Threading.Tasks;
using Android.Util;
using MvvmCross.Base;

namespace MvvmCross.Platform.Core
{
    public abstract class MvxMainThreadDispatcher : IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher
    {
        protected MvxMainThreadDispatcher()
        {
            // Each new dispatcher silently replaces Instance, so the one created last wins. In
            // MvvmCross this base derives from its singleton base class, which throws an
            // MvxException when a second instance is created.
            Instance = this;
        }

        public static IMvxMainThreadDispatcher Instance { get; internal set; }

        public abstract bool RequestMainThreadAction(Action action, bool maskExceptions = true);

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            RequestMainThreadAction(() =>
            {
                try
                {
                    ExceptionMaskedAction(action, maskExceptions);
                    completion.SetResult(true);
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
            }, false);
            return completion.Task;
        }

        protected static void ExceptionMaskedAction(Action action, bool maskExceptions)
        {
            if (!maskExceptions)
            {
                action();
                return;
            }

            try
            {
                action();
            }
            catch (Exception exception)
            {
                Log.Warn("MvxMainThreadDispatcher", "Exception masked " + exception);
            }
        }
    }
}
