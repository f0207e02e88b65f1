// Stand-in for android.animation.Animator.
using System.Collections.Generic;

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        private readonly List<IAnimatorListener> _listeners = new List<IAnimatorListener>();

        public interface IAnimatorListener
        {
            void OnAnimationStart(Animator animation);

            void OnAnimationEnd(Animator animation);

            void OnAnimationCancel(Animator animation);

            /// <summary>
            /// Nothing here ever calls this, because no animator here repeats.
            /// </summary>
            void OnAnimationRepeat(Animator animation);
        }

        public virtual bool IsRunning { get; protected set; }

        /// <summary>
        /// Negative durations are kept here, while Android's ValueAnimator throws
        /// IllegalArgumentException for them.
        /// </summary>
        public long Duration { get; private set; } = 300;

        public virtual Animator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public void AddListener(IAnimatorListener listener) => _listeners.Add(listener);

        public void RemoveListener(IAnimatorListener listener) => _listeners.Remove(listener);

        public virtual void Start()
        {
            IsRunning = true;
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationStart(this);
            }
        }

        public virtual void Cancel()
        {
            if (!IsRunning)
            {
                return;
            }

            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationCancel(this);
            }

            End();
        }

        public virtual void End()
        {
            if (!IsRunning)
            {
                return;
            }

            IsRunning = false;
            foreach (var listener in _listeners.ToArray())
            {
                listener.OnAnimationEnd(this);
            }
        }
    }
}
