/*
 * Hosts a layout resource inside a ConstraintLayout and ties its inflation, bindings and culture
 * updates to window attach and detach. The inflate priority, taken from the virtual property and
 * optionally overridden by an XML attribute, decides when Inflate runs: in the constructor,
 * through the view action scheduler on attach, or only through InflateOnDemand. Once the layout
 * exists and the view is attached, HandleLayoutAttachedToWindow creates the binding behavior, the
 * optional keyboard behavior and the culture listener, and detach disposes them again. A
 * cancellation token renewed on every attach stops a scheduled inflate that has not yet run when
 * the view leaves the window.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Common.Domain.Application.Events;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class BindableConstraintView<TView, TViewModel> : ConstraintLayout, IBindable<TViewModel>, 
        IMvxBindingContextOwner, IMvxLayoutInflaterHolder, IInflateOnDemand,
        ICurrentCultureChangedUIThreadListener
        where TView : BindableConstraintView<TView, TViewModel>
        where TViewModel : class
    {
        /// <summary>
        /// The name passed is the unqualified class name, so every generic instantiation logs under
        /// the same name even though each closed type gets its own static field.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableConstraintView<TView, TViewModel>));

        /// <summary>
        /// Resolved once in the constructor and never changed, so the constructor and every later
        /// attach use the same priority.
        /// </summary>
        private readonly InflatePriority _inflatePriority;

        private IBindingBehavior _bindingBehavior;
        private HideKeyboardIfControlNotFocusedBehavior _hideKeyboardIfControlNotFocusedBehavior;
        /// <summary>
        /// Replaced on each attach and cancelled on detach; its public token is handed to the
        /// scheduler so a queued Inflate from an old attach period is dropped.
        /// </summary>
        private PrivateCancellationToken _inflateCancellationToken;

        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;
        /// <summary>
        /// Set only after an on-demand Inflate so a second InflateOnDemand call returns early.
        /// </summary>
        private bool _isInflatedOnDemand;

        protected BindableConstraintView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            // Paired with the Remove call in the finalizer.
            MemoryMonitorService.Add(this);

            _inflateCancellationToken = new PrivateCancellationToken();

            _inflatePriority = GetInflatePriority(context, attributeSet);

            SaveEnabled = true;
            // The binding context is built with this view as its owner, which is what the fluent
            // binding set in CreateBindings relies on.
            BindingContext = new BindingContext(this);

            // Only the XML-resolved priority is checked here. The attach path below checks the
            // same resolved priority, so the two agree when the attribute overrides it.
            if (_inflatePriority == InflatePriority.Immediately)
            {
                // Runs while the view is not yet attached, so Inflate skips the attach handling
                // and OnAttachedToWindow performs it later through its IsLayoutInflated branch.
                Inflate();
            }
        }

        protected abstract int LayoutId { get; }

        protected bool IsLayoutInflated { get; private set; }
        
        public virtual InflatePriority InflatePriority => InflatePriority.Async;

        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;
        
        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            // An explicit cast: a null data context gives null, and an object of another type
            // throws InvalidCastException.
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // Callers must pass a BindingSetWrapper of exactly these type arguments; any other
            // IBindingSet throws InvalidCastException here.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.CreateBindingsAfterBind;

        void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
        {
            Localize();
            // Localize rewrites the static texts first, then the binding behavior, present only
            // after an attach with an inflated layout, is asked to refresh bound values.
            _bindingBehavior?.InvalidateBindings();
        }
        
        public void InflateOnDemand()
        {
            // Returns without work when the layout already exists from any earlier path, so the
            // layout is never inflated twice into this view.
            if (_isInflatedOnDemand || IsLayoutInflated)
            {
                return;
            }

            Inflate();
            _isInflatedOnDemand = true;
        }

        public LayoutInflater LayoutInflater { get; set; }
        
        private InflatePriority GetInflatePriority(Context context, IAttributeSet attributeSet)
        {
            // The virtual property supplies the default, for example Async, which the XML
            // attribute replaces when it is set.
            var value = InflatePriority;

            if (attributeSet == null)
            {
                return value;
            }

            // The typed array wrapper is disposed by the using block so the styled attributes are
            // released right after the one value is read.
            using (AndroidContextExtensions.DisposableTypedArray disposableArray = context.ObtainUnsortedStyledAttributes(attributeSet, Resource.Styleable.BindableView))
            {
                return (InflatePriority) disposableArray.GetInteger(Resource.Styleable.BindableView_inflatePriority, (int) value);
            }
        }
        
        private void Inflate()
        {
            // The inflater is obtained again from the current context on each inflate and
            // overwrites whatever was assigned to the public property.
            LayoutInflater = LayoutInflater.From(Context);

            if (LayoutInflater == null)
            {
                _logger.Error("LayoutInflater is null");
                return;
            }

            // attachToRoot is true, so the layout's views become direct children of this
            // ConstraintLayout.
            LayoutInflater.Inflate(LayoutId, this, true);

            IsLayoutInflated = true;

            // Localize and ApplyStyles run before OnLayoutReady so subclasses see the final texts
            // and styles there.
            Localize();
            ApplyStyles();

            OnLayoutReady();

            // Covers an inflate that the scheduler ran after the view was already attached;
            // OnAttachedToWindow found no layout then and skipped the attach handling.
            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        public override void StartAnimation(global::Android.Views.Animations.Animation animation)
        {
            // Animations requested before the layout exists are dropped, not queued.
            if (IsLayoutInflated)
            {
                base.StartAnimation(animation);
            }
        }

        protected virtual void OnLayoutReady()
        {
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            // Clears the detach guard so the next detach is handled again. The guard is also
            // cleared on every window attach.
            _isDetachedFromWindow = false;
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        /// <param name="bindingSet">
        /// Has to be `MvxFluentBindingDescriptionSet` from MvvmCross because of the BindableConstraintView has a custom binding context provided `BindingContext` property.
        /// Because of this `MvxFluentBindingDescriptionSet` can't get `MvxTargetBinding` from because they can't get the `BindingContext`
        /// from the view.
        /// 
        /// To get around this, it's simplest for us to implement our own subclass of `MvxFluentBindingDescriptionSet` with custom constructors.
        /// The base constructors are available in `CustomBindingContext.cs` (`MvxBindingContext.cs`) - because there the binding context is public.
        /// 
        /// If we do not have this then `ClearAllBindings(object view)` doesn't do anything, and `this.BindingContext.ClearAllBindings();` will clear all bindings for the accessory.
        ///
        /// More details the on binding issue.
        /// https://github.com/mvvmcross/MvvmCross/issues/1441.
        /// </param>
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
            
            // A fresh token is needed because the previous one was cancelled on the last detach.
            _inflateCancellationToken = new PrivateCancellationToken();
            
            // OnDemand views are never inflated here; they wait for an explicit InflateOnDemand
            // call.
            if (!IsLayoutInflated && _inflatePriority != InflatePriority.OnDemand)
            {
                RootResolver.Instance
                    .Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, _inflatePriority, _inflateCancellationToken.PublicToken);
            }

            // Handles a layout inflated before this attach, for example by the constructor with
            // Immediately priority or during an earlier attach period.
            if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();
            
            // A new binding behavior is created on each attach, and the previous one was disposed
            // on detach.
            _bindingBehavior = RootResolver.Instance
                .Resolve<IBindingBehaviorFactory>()
                .Create<TView, TViewModel>((TView)this);

            if (HasHideKeyboardOnTouchIfNotFocusedBehavior)
            {
                _hideKeyboardIfControlNotFocusedBehavior = new HideKeyboardIfControlNotFocusedBehavior(this);
            }

            // Removing before adding keeps the view registered as a listener at most once across
            // repeated attaches.
            RootResolver.Instance
                .Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent
                .RemoveAndAddListener<ICurrentCultureChangedUIThreadListener>(this);
        }
        
        private void HandleLayoutDetachedFromWindow()
        {
            // Both behaviors are disposed but the fields keep their references until the next
            // attach replaces them.
            _bindingBehavior?.Dispose();
            _hideKeyboardIfControlNotFocusedBehavior?.Dispose();
            
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Guards against handling a second detach without an attach in between. The flag is
            // reset on every attach to the window.
            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;
            
            // Stops a scheduled Inflate of this attach period from running while the view is off
            // the window.
            _inflateCancellationToken.Cancel();

            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();
            }
            
            // The listener is removed whether or not the layout was inflated, matching the add
            // made in the attach handling.
            RootResolver.Instance
                .Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent
                .RemoveListener(this);
        }

        ~BindableConstraintView()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal is the managed token touched; the finalizer path
                // passes false and skips it.
                _inflateCancellationToken.TryCancel();
            }
            
            base.Dispose(disposing);
        }
    }
}
