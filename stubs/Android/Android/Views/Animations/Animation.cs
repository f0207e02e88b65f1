// Stand-in for android.view.animation.Animation: applied at its start and at its end (after Duration) on the main looper.
using System;
using Android.App;

namespace Android.Views.Animations
{
    public abstract class Animation : Java.Lang.Object
    {
        private Action _finish;

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        /// <summary>
        /// Negative values are accepted here, while Android's setter rejects them with an
        /// exception; Run treats them as zero.
        /// </summary>
        public long Duration { get; set; }

        /// <summary>
        /// Only stored: this stub never calls it, while Android maps each frame's time through it
        /// before ApplyTransformation.
        /// </summary>
        public IInterpolator Interpolator { get; set; }

        public bool HasStarted { get; private set; }

        public bool HasEnded { get; private set; }

        public virtual bool WillChangeBounds() => false;

        public void Cancel()
        {
            if (_finish != null)
            {
                Device.MainHandler.RemoveCallbacks(_finish);
                _finish();
            }
        }

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        internal void Run()
        {
            HasStarted = true;
            HasEnded = false;
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            ApplyTransformation(0f, new Transformation());
            _finish = () =>
            {
                _finish = null;
                ApplyTransformation(1f, new Transformation());
                HasEnded = true;
                AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
            };
            Device.MainHandler.PostDelayed(_finish, Math.Max(0, Duration));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }
}
