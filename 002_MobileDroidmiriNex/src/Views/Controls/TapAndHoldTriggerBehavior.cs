/*
 * Turns touches on one view into a hold signal and a release signal. Attach registers the behavior
 * as the view's touch listener. Down starts a timer, and when it ticks after the given delay it
 * marks the press as a hold and raises Triggered. Up or Cancel stops the timer and raises
 * ButtonUpTriggered with whether the press became a hold. Both events are raised later through the
 * UI thread dispatcher at background priority, and disposing cancels the token those dispatches
 * were given.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.OS;
    using Android.Views;
    using Common.Domain.Application;
    using Core.Framework.Extension;
    using Core.Framework.Extension.Application;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;
    using Core.Framework.Extension.Threading.Asserts;
    using Core.Framework.Extension.Threading.Timers;
    using Java.Lang;
    using System;

    public class TapAndHoldTriggerBehavior : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Passed as the public token to every dispatch; Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
        private readonly TimeSpan _delayBetweenTriggers;
        private readonly IUIThreadTimer _timer;
        private readonly View _view;

        private bool _buttonWasHold;
        /// <summary>
        /// Non-null only between Down and Up or Cancel, so it serves as the pressed flag for this
        /// behavior.
        /// </summary>
        private Handler _handler;

        private TapAndHoldTriggerBehavior(View view, TimeSpan delayBetweenTriggers)
        {
            _view = view;
            _delayBetweenTriggers = delayBetweenTriggers;

            _view.SetOnTouchListener(this);

            _timer = Resolver.Instance.Resolve<IUIThreadTimerFactory>()
                .CreateUIThreadTimer(OnTick, delayBetweenTriggers);

            _cancellationToken = new PrivateCancellationToken();
        }

        public event Action Triggered;

        public event Action<bool> ButtonUpTriggered;

        public bool OnTouch(View view, MotionEvent e)
        {
            // An instance belongs to the single view it was attached to, and touches from any
            // other view throw.
            if (view != _view)
                throw new InvalidOperationException($"The view {view} differs from the attached view {_view}.");

            if (e == null)
                return false;

            switch (e.Action)
            {
                // Returning true for Down and Up consumes them, so the view does not also handle
                // them.
                case MotionEventActions.Down:
                    return OnButtonDown();

                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    return OnButtonUp();

                // These actions, including multi-touch ones, are ignored and left to the view by
                // returning false.
                case MotionEventActions.Move:
                case MotionEventActions.Outside:
                case MotionEventActions.PointerDown:
                case MotionEventActions.PointerUp:
                case MotionEventActions.HoverMove:
                case MotionEventActions.Scroll:
                case MotionEventActions.HoverEnter:
                case MotionEventActions.HoverExit:
                case MotionEventActions.ButtonPress:
                case MotionEventActions.ButtonRelease:
                case MotionEventActions.Mask:
                case MotionEventActions.Pointer2Down:
                case MotionEventActions.Pointer2Up:
                case MotionEventActions.Pointer3Down:
                case MotionEventActions.Pointer3Up:
                case MotionEventActions.PointerIndexMask:
                    return false;

                default:
                    // Any action not listed throws. On API 29 and later the message also includes
                    // the event's classification.
                    var sdkVersionResult = (int)Build.VERSION.SdkInt >= 29 ?
                        $"MotionEvent.Classification: [{e.Classification}], " :
                        string.Empty;
                    
                    throw new ArgumentOutOfRangeException(
                        nameof(MotionEvent.Action),
                        $"Value [{e.Action}] is not in switch. {sdkVersionResult}MotionEvent e: [{e}].");
            }
        }

        private void OnTick()
        {
            ThreadAssert.IsUI();

            // Stopping the timer on its first tick means one press raises Triggered at most once,
            // after the delay.
            _timer.Stop();

            _buttonWasHold = true;

            TriggerAndScheduleNextTrigger();
        }

        private void TriggerAndScheduleNextTrigger()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
               {
                   Triggered?.Raise();
               },
               DispatcherPriority.Background,
               _cancellationToken.PublicToken);
        }

        private void ButtonUpTrigger(bool buttonWasHold)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
                    {
                        ButtonUpTriggered?.Raise(buttonWasHold);
                    },
                    DispatcherPriority.Background,
                    _cancellationToken.PublicToken);
        }

        /// <summary>
        /// A second Down while a press is already active is consumed and does not restart the
        /// timer.
        /// </summary>
        private bool OnButtonDown()
        {
            if (_handler != null)
                return true;

            _handler = new Handler();
            _buttonWasHold = false;
            _timer.Start();

            return true;
        }

        private bool OnButtonUp()
        {
            // An Up or Cancel with no active press is consumed without raising ButtonUpTriggered.
            if (_handler == null)
                return true;

            _timer.Stop();
            _handler.RemoveCallbacks(TriggerAndScheduleNextTrigger);
            _handler = null;

            // The hold flag is passed by value, so clearing it on the next line does not change
            // the value the queued event receives.
            ButtonUpTrigger(_buttonWasHold);
            _buttonWasHold = false;

            return true;
        }

        public static TapAndHoldTriggerBehavior Attach(View view, TimeSpan delayBetweenTriggers)
        {
            return new TapAndHoldTriggerBehavior(view, delayBetweenTriggers);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the listener and cancels pending dispatches before the timer is stopped
                // and disposed.
                _view.SetOnTouchListener(null);
                _cancellationToken.Cancel();
                _timer.Stop();
                _timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
