// Stand-in for android.os.StrictMode: keeps the policies; the stand-in device detects no violations.
using Android.OS.Strictmode;
using Android.Runtime;
using Java.Util.Concurrent;

namespace Android.OS
{
    public sealed class StrictMode : Java.Lang.Object
    {
        private StrictMode()
        {
        }

        public interface IOnThreadViolationListener : IJavaObject
        {
            void OnThreadViolation(Violation v);
        }

        public interface IOnVmViolationListener : IJavaObject
        {
            void OnVmViolation(Violation v);
        }

        /// <summary>
        /// This is null until a policy is set, whereas Android's getter always returns a policy.
        /// </summary>
        public static ThreadPolicy CurrentThreadPolicy { get; private set; }

        public static VmPolicy CurrentVmPolicy { get; private set; }

        public static void SetThreadPolicy(ThreadPolicy policy) => CurrentThreadPolicy = policy;

        public static void SetVmPolicy(VmPolicy policy) => CurrentVmPolicy = policy;

        public sealed class ThreadPolicy : Java.Lang.Object
        {
            private ThreadPolicy()
            {
            }

            public sealed class Builder : Java.Lang.Object
            {
                public Builder DetectAll() => this;

                public Builder PermitAll() => this;

                public Builder PermitDiskReads() => this;

                public Builder PenaltyLog() => this;

                public Builder PenaltyFlashScreen() => this;

                /// <summary>
                /// The executor and listener are ignored, so the listener is never called here,
                /// while Android calls it through the executor on each violation.
                /// </summary>
                public Builder PenaltyListener(IExecutor executor, IOnThreadViolationListener listener) => this;

                public ThreadPolicy Build() => new ThreadPolicy();
            }
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            private VmPolicy()
            {
            }

            public sealed class Builder : Java.Lang.Object
            {
                public Builder SetClassInstanceLimit(Java.Lang.Class klass, int instanceLimit) => this;

                public Builder PenaltyLog() => this;

                public Builder PenaltyListener(IExecutor executor, IOnVmViolationListener listener) => this;

                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}
