// Stand-in for android.animation.ValueAnimator: jumps to its last value when its duration has passed on the main looper.
using Android.App;

namespace Android.Animation
{
    public class ValueAnimator : Animator
    {
        private int _run;

        protected int[] IntValues { get; private set; } = new int[0];

        protected void SetIntValues(params int[] values) => IntValues = values;

        public override void Start()
        {
            base.Start();
            var run = ++_run;
            if (IntValues.Length > 0)
            {
                SetAnimatedValue(IntValues[0]);
            }

            void Finish()
            {
                if (run == _run && IsRunning)
                {
                    if (IntValues.Length > 0)
                    {
                        SetAnimatedValue(IntValues[IntValues.Length - 1]);
                    }

                    End();
                }
            }

            // With no main handler the animator ends inside Start, while Android finishes it on a
            // later frame.
            if (Device.MainHandler == null)
            {
                Finish();
            }
            else
            {
                Device.MainHandler.PostDelayed(Finish, Duration);
            }
        }

        public override void Cancel()
        {
            _run++;
            base.Cancel();
        }

        protected virtual void SetAnimatedValue(int value)
        {
        }
    }
}
