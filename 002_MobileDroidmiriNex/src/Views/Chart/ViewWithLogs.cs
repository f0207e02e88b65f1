/*
 * View base that logs, at Info level, attachment to the window, detachment from it and disposal,
 * then defers to ViewWithMemoryTracking. Each message names the runtime type, so subclasses show
 * up by their own name. The constructors only forward the Android view constructor overloads to
 * the base.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Runtime;
using LoggerFactory=Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ViewWithLogs : ViewWithMemoryTracking
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        /// <summary>
        /// The JNI-handle constructor is the one the Xamarin runtime uses to build a managed
        /// wrapper around an existing Java view object.
        /// </summary>
        protected ViewWithLogs(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewWithLogs(Android.Content.Context context) : base(context)
        {
        }

        public ViewWithLogs(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewWithLogs(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewWithLogs(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected override void OnAttachedToWindow()
        {
            // Logged before the base call, so the message appears even if the base call throws.
            _logger.Info($"{GetType()} has been attached to window");
            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            _logger.Info($"{GetType()} has been detached from window");
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            // Per the .NET dispose pattern, disposing is false when reached from a finalizer.
            _logger.Info($"{GetType()} has been disposed with flag={disposing}");
            base.Dispose(disposing);
        }
    }
}
