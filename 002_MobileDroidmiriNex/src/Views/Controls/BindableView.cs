/*
 * Base for FrameLayout controls that inflate their layout resource into themselves: in the
 * constructor, through a scheduler once attached, or on explicit demand. An XML attribute or the
 * InflatePriority override picks when. Inflate runs the subclass hooks in a fixed order and, if
 * the view is already attached, goes on into attach handling, which creates the binding behavior,
 * the optional keyboard-hiding behavior and the culture-change subscription. Detach cancels any
 * pending scheduled inflate, disposes those behaviors and unsubscribes. Attach and detach flags
 * plus a per-attach cancellation token are the state these paths share.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.Application.Events;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Localization;
using BindMode = Mobile.Droid.Infrastructure.Views.BindMode;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// TView must be the concrete subclass itself; the binding set and the behavior factory are
    /// typed with it, and this is cast to TView when behaviors are created.
    /// </summary>
    public abstract class BindableView<TView, TViewModel> : FrameLayout, IBindable<TViewModel>, IMvxBindingContextOwner, IMvxLayoutInflaterHolder, IInflateOnDemand, ICurrentCultureChangedUIThreadListener
        where TView : BindableView<TView, TViewModel>
        where TViewModel : class
    {
        /// <summary>
        /// Read once in the constructor; unlike the virtual InflatePriority property it can be set
        /// per instance from XML.
        /// </summary>
        private readonly InflatePriority _inflatePriority;
        private IBindingBehavior _bindingBehavior;
        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        /// <summary>
        /// Replaced on every attach and cancelled on detach, so an inflate scheduled during an
        /// earlier attach can be abandoned.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationToken;
        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;
        public LayoutInflater LayoutInflater { get; set; }
        protected abstract int LayoutId { get; }

        protected BindableView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            MemoryMonitorService.Add(this);
            _inflateCancellationToken = new PrivateCancellationToken();
            _inflatePriority = GetInflatePriority(context, attributeSet);

            SaveEnabled = true;

            // Created before any inflation so that hooks run from Inflate, including a
            // constructor-time inflate, already have a binding context.
            BindingContext = new MvxConfiguration.BindingContext(this, null);
            // Constructor priority inflates here; NonLazy is left to InflateOnDemand, and the
            // other priorities go to the scheduler on attach.
            if (_inflatePriority == InflatePriority.Constructor)
            {
                Inflate();
            }
        }

        protected bool IsLayoutInflated { get; private set; }

        public virtual InflatePriority InflatePriority => InflatePriority.Default;
        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            // Direct cast: a data context of another type throws, while null passes through.
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // Only a BindingSetWrapper with matching type arguments is accepted; any other
            // IBindingSet fails the cast.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Default;
        }

        public void InflateOnDemand()
        {
            if (!_isInflatedOnDemand && !IsLayoutInflated)
            {
                Inflate();
                _isInflatedOnDemand = true;
            }
        }

        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            // The virtual property is read during base construction, so a subclass override
            // supplies the default before that subclass's own constructor body has run.
            var inflatePriority = InflatePriority;
            if (attributeSet == null)
            {
                return inflatePriority;
            }

            using (var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.BindableView))
            {
                // An XML value for bindableView_inflatePriority wins; without one the typed array
                // returns the property's default.
                return typedArray.GetEnum(Resource.Styleable.BindableView_bindableView_inflatePriority, inflatePriority);
            }
        }

        private void Inflate()
        {
            OnBeforeInflate();

            LayoutInflater = LayoutInflater.From(Context);
            // Passing true as the third argument makes the inflated views children of this
            // control.
            LayoutInflater?.Inflate(LayoutId, this, true);
            // Set before the hooks so OnAfterInflate, Localize and later StartAnimation calls see
            // the layout as present.
            IsLayoutInflated = true;
            OnAfterInflate();
            Localize();
            ApplyStyles();
            OnLayoutReady();
            // An inflate that finishes after the view was attached would otherwise never create
            // bindings, because OnAttachedToWindow has already run.
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
        {
            // Only reached while attached: the listener is added in attach handling and removed on
            // detach.
            Localize();
            _bindingBehavior?.InvalidateBindings();
        }

        public override void StartAnimation(Animation animation)
        {
            // Animations requested before the layout exists are dropped, not queued.
            if (IsLayoutInflated)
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
            _isDetachedFromWindow = false;
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize()
        {
        }

        protected virtual void ApplyStyles()
        {
        }

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;
            // A fresh token for each attach, because the previous one was cancelled by the last
            // detach.
            _inflateCancellationToken = new PrivateCancellationToken();

            // NonLazy views are not inflated on attach; they wait for InflateOnDemand.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.NonLazy)
            {
                var scheduler = RootResolver.Instance.Resolve<IViewActionScheduler>();
                // The scheduler receives the priority and this attach's token, which the next
                // detach cancels.
                scheduler.InvokeOrSchedule(() => Inflate(), _inflatePriority, _inflateCancellationToken.PublicToken);
            }
            if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            // A new behavior is created on each attach; the previous one was disposed on detach.
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<TView, TViewModel>((TView)this);
            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
            {
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            }

            // Culture changes then call Localize and invalidate the behavior created above.
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveAndAddListener(this);
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Guards against running detach cleanup twice; the flag is reset on every attach to
            // the window.
            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;

            // Signals a pending scheduled inflate from this attach to be abandoned; a later attach
            // issues a new token.
            _inflateCancellationToken.Cancel();
            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }

            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
        }

        ~BindableView()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _inflateCancellationToken.TryCancel();

            base.Dispose(disposing);
        }
    }
}
