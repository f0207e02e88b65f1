// Stand-in for android.view.ViewTreeObserver: one observer for the device, told after every layout pass.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// One observer is shared by every view, unlike Android, which gives each window's view
        /// hierarchy its own.
        /// </summary>
        private static readonly ViewTreeObserver _instance = new ViewTreeObserver();
        private readonly List<IOnGlobalLayoutListener> _listeners = new List<IOnGlobalLayoutListener>();

        private ViewTreeObserver()
        {
        }

        public event EventHandler GlobalLayout;

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }

        internal static ViewTreeObserver Instance => _instance;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Remove(listener);

        internal static void DispatchGlobalLayout()
        {
            foreach (var listener in _instance._listeners.ToArray())
            {
                listener.OnGlobalLayout();
            }

            _instance.GlobalLayout?.Invoke(_instance, EventArgs.Empty);
        }
    }
}
