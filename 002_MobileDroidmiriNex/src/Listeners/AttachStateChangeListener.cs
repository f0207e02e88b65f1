/*
 * Java listener that calls one action when a view attaches to a window and another when it
 * detaches, ignoring which view it was. Both actions are fixed at construction.
 */
using System;

using Android.Views;

using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Listeners
{
    public class AttachStateChangeListener : Java.Lang.Object, View.IOnAttachStateChangeListener
    {
        private readonly Action _actionOnViewAttachedToWindow;
        private readonly Action _actionOnViewDetachedToWindow;

        public AttachStateChangeListener(Action actionOnViewAttachedToWindow, Action actionOnViewDetachedToWindow)
        {
            _actionOnViewAttachedToWindow = actionOnViewAttachedToWindow;
            _actionOnViewDetachedToWindow = actionOnViewDetachedToWindow;
        }

        public void OnViewAttachedToWindow(View attachedView)
        {
            _actionOnViewAttachedToWindow.Raise();
        }

        public void OnViewDetachedFromWindow(View detachedView)
        {
            _actionOnViewDetachedToWindow.Raise();
        }
    }
}
