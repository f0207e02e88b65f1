/*
 * Adds overloads that take a .NET Action for an animator's start and end callbacks. A non-null
 * action is wrapped in a Java Runnable; a null action leaves the animator untouched. Both
 * overloads return the animator so calls can be chained.
 */
using System;
using Android.Views;
using Java.Lang;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewPropertyAnimatorExtensions
    {
        public static ViewPropertyAnimator WithStartAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
        {
            if (action != null)
            {
                viewPropertyAnimator.WithStartAction(new Runnable(action));
            }
            return viewPropertyAnimator;
        }

        public static ViewPropertyAnimator WithEndAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
        {
            if (action != null)
            {
                viewPropertyAnimator.WithEndAction(new Runnable(action));
            }
            return viewPropertyAnimator;
        }
    }
}
