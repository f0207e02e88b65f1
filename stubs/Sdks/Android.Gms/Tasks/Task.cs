// Stand-in for Play services' Task: one that is already complete, with a result or an exception.
namespace Android.Gms.Tasks
{
    public abstract class Task : Java.Lang.Object
    {
        public abstract bool IsComplete { get; }

        public abstract bool IsSuccessful { get; }

        public abstract Java.Lang.Object Result { get; }

        public abstract Java.Lang.Exception Exception { get; }

        /// <summary>The task is complete already, so a successful one calls the listener at once.</summary>
        public Task AddOnSuccessListener(Android.App.Activity activity, IOnSuccessListener listener)
        {
            // The activity is ignored here, whereas Play services drops the listener when that
            // activity stops.
            if (IsSuccessful)
            {
                listener.OnSuccess(Result);
            }

            return this;
        }

        internal static Task Completed(Java.Lang.Object result) => new CompletedTask(result, null);

        internal static Task Failed(Java.Lang.Exception exception) => new CompletedTask(null, exception);

        private sealed class CompletedTask : Task
        {
            private readonly Java.Lang.Object _result;

            public CompletedTask(Java.Lang.Object result, Java.Lang.Exception exception)
            {
                _result = result;
                Exception = exception;
            }

            public override bool IsComplete => true;

            public override bool IsSuccessful => Exception == null;

            /// <summary>
            /// A failed task throws its own exception here, while Play services wraps it in
            /// RuntimeExecutionException.
            /// </summary>
            public override Java.Lang.Object Result => IsSuccessful ? _result : throw Exception;

            public override Java.Lang.Exception Exception { get; }

            public override string ToString() => IsSuccessful ? $"Task(result: {_result})" : $"Task(failed: {Exception.Message})";
        }
    }
}
