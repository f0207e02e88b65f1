/*
 * Bridges AsyncLayoutInflater's inflation-finished callback to a delegate. When background
 * inflation completes, the stored action receives the inflated view.
 */
using System;
using Android.Views;
using AndroidX.AsyncLayoutInflater.View;
using Java.Lang;
using IJavaObject = Android.Runtime.IJavaObject;

namespace Mobile.Droid.miriNex.Views.Controls.JavaCallbacks
{
    public class OnInflateFinishedDelegateListener :
        Java.Lang.Object,
        AsyncLayoutInflater.IOnInflateFinishedListener,
        IJavaObject,
        IDisposable
    {
        private readonly Action<View> _action;

        public OnInflateFinishedDelegateListener(Action<View> action)
        {
            _action = action;
        }

        public void OnInflateFinished(View view, int resid, ViewGroup parent)
        {
            // The resource id and the parent are dropped, so the action must already know where
            // the view belongs.
            _action(view);
        }
    }
}
