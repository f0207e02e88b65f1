/*
 * Base class for ConstraintLayout controls that inflate the layout named by LayoutId into
 * themselves. The control inflates either in its constructor, when the priority is Immediately, or
 * on window attach through IViewActionScheduler. The priority comes from the
 * ViewBase_inflatePriority XML attribute, or from the virtual InflatePriority when that attribute
 * is absent. Inflation runs OnBeforeInflate, the inflate itself, OnAfterInflate, Localize,
 * ApplyStyles and OnLayoutReady in that order. Attach and detach then drive the layout hooks and a
 * hide-keyboard behavior, but only once the layout exists. Each attach creates a new cancellation
 * token, and detach cancels it so a pending scheduled inflate can be called off.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Common.Domain.MemoryProfiling;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Application = Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class ConstraintViewBase : ConstraintLayout
    {
        /// <summary>
        /// One logger shared by all instances, used to report a missing LayoutInflater.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConstraintViewBase));

        private readonly InflatePriority _inflatePriority;

        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        /// <summary>
        /// Replaced on every attach, because the previous token has already been cancelled by the
        /// detach before it.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationToken;
        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;

        protected ConstraintViewBase(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
            // Registration is paired with MemoryMonitorService.Remove in the finalizer.
            MemoryMonitorService.Add(this);

            _inflateCancellationToken = new PrivateCancellationToken();

            // Read before any inflate so the constructor can decide whether to inflate right away.
            _inflatePriority = GetInflatePriority(context, attributeSet);

            if (_inflatePriority == InflatePriority.Immediately)
            {
                Inflate();
            }
        }

        protected abstract int LayoutId { get; }

        public override bool SaveEnabled => true;

        protected bool IsLayoutInflated { get; private set; }
        public LayoutInflater LayoutInflater { get; set; }

        public virtual InflatePriority InflatePriority => InflatePriority.OnAttachedToWindow;

        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        /// <summary>
        /// Called from the base constructor, so an override of InflatePriority runs before the
        /// derived class's constructor body. Only an attribute set that defines inflatePriority can
        /// override the default; a null set returns the default directly.
        /// </summary>
        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            var defaultValue = InflatePriority;
            if (attributeSet == null)
            {
                return defaultValue;
            }

            using var arrayWrapper = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.ViewBase);
            return (InflatePriority)arrayWrapper.GetInteger(Resource.Styleable.ViewBase_inflatePriority, (int)defaultValue);
        }

        /// <summary>
        /// If LayoutInflater.From returns null, the error is logged and IsLayoutInflated stays
        /// false. A later attach can then schedule the inflate again, but only on the attach path.
        /// </summary>
        private void Inflate()
        {
            OnBeforeInflate();

            LayoutInflater = LayoutInflater.From(Context);

            if (LayoutInflater == null)
            {
                _logger.Error("LayoutInflater is null");
                return;
            }

            // attachToRoot is true, so the layout's views become children of this control.
            LayoutInflater.Inflate(LayoutId, this, true);

            IsLayoutInflated = true;

            OnAfterInflate();

            Localize();

            ApplyStyles();

            OnLayoutReady();

            // Covers an inflate that finishes after the control is already in a window, such as a
            // scheduled one; an Immediately inflate in the constructor skips this step, and the
            // attach override handles it later.
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        /// <summary>
        /// Animations requested before inflation are dropped rather than queued.
        /// </summary>
        public override void StartAnimation(Animation animation)
        {
            if (!IsLayoutInflated)
                return;

            base.StartAnimation(animation);
        }

        protected virtual void OnBeforeInflate()
        {
        }

        protected virtual void OnAfterInflate()
        {
        }

        protected virtual void OnLayoutReady()
        {
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            // Clearing this lets the next OnDetachedFromWindow run its teardown again; it is also
            // cleared on every window attach.
            _isDetachedFromWindow = false;
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected virtual void Localize()
        {
        }

        protected virtual void ApplyStyles()
        {
        }

        /// <summary>
        /// Sealed so subclasses react through OnLayoutAttachedToWindow, which runs only once the
        /// layout is inflated.
        /// </summary>
        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;
            _inflateCancellationToken = new PrivateCancellationToken();

            // A Never priority leaves the control empty on the attach path; the scheduler gets the
            // current token so a later detach can cancel this request.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.Never)
            {
                Application.RootResolver.Instance
                    .Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken.PublicToken);
            }

            if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        /// <summary>
        /// A new hide-keyboard behavior is created on every attach; the detach handler disposes the
        /// previous one.
        /// </summary>
        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();

            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
            {
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            }
        }

        private void HandleLayoutDetachedFromWindow()
        {
            // The behavior is disposed before the subclass hook runs, and the null check covers
            // the case where HasHideKeyboardOnTouchIfNotFocusedBehavior is false.
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Guards against running the detach teardown twice in a row; the flag is cleared again
            // on the next attach.
            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;
            // Called before any layout check, so a scheduled inflate that has not yet run is
            // cancelled even for a control that never inflated.
            _inflateCancellationToken.Cancel();

            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }
        }

        ~ConstraintViewBase()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // TryCancel runs only for managed disposal, not from the finalizer path.
                _inflateCancellationToken.TryCancel();
            }

            base.Dispose(disposing);
        }
    }
}
