using System;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Use this source to account software keyboard visibility. <para/>
    /// It sends events synchronously so please call init on UIThread of the app to get rid of additional marshaling to the UIThread.<para/>
    /// </summary>
    public class DroidKeyboardUIThreadEventsSource : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener, IKeyboardUIThreadEventsSource
    {
        /// <summary>
        /// The keyboard counts as open only when it covers more than 15% of the root height, e.g.
        /// over 300 px on a 2000 px root.
        /// </summary>
        private const double CoveredScreenHeightFractionToConsiderSoftKeyboardOpened = 0.15d;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidKeyboardUIThreadEventsSource");

        private View _activityContentView;
        private int _currentKeyboardHeight;

        /// <summary>
        /// Event that is raised on the Main Thread when keyboard heigth will change (or primarily gets available). <para/>
        /// </summary>
        public event Action<float> KeyboardWillShowWithHeight;

        /// <summary>
        /// Event that is raised on the Main Thread when the keyboard will hide.
        /// </summary>
        public event Action KeyboardWillHide;
        
        /// <summary>
        /// Host that will notify GlobalLayout of current window
        /// </summary>
        public void OnGlobalLayout()
        {
            if (_activityContentView == null)
            {
                return;
            }
            
            using (var rect = new Rect())
            {
                _activityContentView.GetWindowVisibleDisplayFrame(rect);        // Estimate size of the most top window
                int displayHeight = _activityContentView.RootView.Height;
                // Height of the root lying below the visible frame, taken as the keyboard height.
                int height = displayHeight - rect.Bottom;

                SetCurrentKeyboardHeight((height > displayHeight * CoveredScreenHeightFractionToConsiderSoftKeyboardOpened)
                    ? height
                    : 0);
            }
        }

        /// <summary>
        /// Must be called on the UI thread; events are raised synchronously from the layout pass.
        /// </summary>
        public void SetViewToObserve(View activityContentView)
        {
            _activityContentView = activityContentView;
            _activityContentView.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        private void SetCurrentKeyboardHeight(int value)
        {
            // Repeated layouts with the same height raise no events; only changes are reported.
            if (_currentKeyboardHeight == value)
            {
                return;
            }
            
            _currentKeyboardHeight = value;
            
            _logger.Info($"On Keyboard visibility will change with height: {_currentKeyboardHeight}");
            
            if (_currentKeyboardHeight == 0)
            {
                KeyboardWillHide.Raise();
            }
            else
            {
                KeyboardWillShowWithHeight.Raise(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _activityContentView?.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }
            
            base.Dispose(disposing);
        }
    }
}
