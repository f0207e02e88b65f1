// Stand-in for android.animation.AnimatorListenerAdapter.
namespace Android.Animation
{
    /// <summary>
    /// Android's adapter also implements the pause listener, with empty OnAnimationPause and
    /// OnAnimationResume. This stub implements only the animator listener.
    /// </summary>
    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationStart(Animator animation)
        {
        }

        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationCancel(Animator animation)
        {
        }

        public virtual void OnAnimationRepeat(Animator animation)
        {
        }
    }
}
