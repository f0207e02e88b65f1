using Android.Content;
using Android.Util;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Base for FrameLayout controls that build their children in code through AddSubviews and
    /// RemoveSubviews instead of inflating a layout. Binding lifecycle follows attach and detach.
    /// </summary>
    public abstract class BindableFrameLayout<TView, TViewModel> : FrameLayout, IBindable<TViewModel>, IMvxBindingContextOwner, IInflateOnDemand
        where TView : BindableFrameLayout<TView, TViewModel>
        where TViewModel : class
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindableFrameLayout<TView, TViewModel>));
        
        /// <summary>
        /// Protected so subclasses can tie their own work to the current attach period. It is
        /// replaced on every attach.
        /// </summary>
        protected PrivateCancellationToken InflateCancellationToken;

        private IBindingBehavior _bindingBehavior;
        private bool _isAttachedToWindow;
        private bool _isDetachedFromWindow;
        private bool _isInflatedOnDemand;

        /// <summary>
        /// Children present right after AddSubviews. Used only to check that RemoveSubviews removed
        /// them again.
        /// </summary>
        private int _subviewsCount;

        protected BindableFrameLayout(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
            MemoryMonitorService.Add(this);

            InflateCancellationToken = new PrivateCancellationToken();
            
            BindingContext = new MvxBindingContext();
            
            // Uses the virtual property in the constructor, so an override must return a constant
            // and not depend on subclass fields.
            if (InflatePriority == InflatePriority.Immediately)
            {
                Inflate();
            }
        }
        
        private bool IsLayoutInflated { get; set; }

        protected virtual InflatePriority InflatePriority => InflatePriority.Async;

        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
        
        public IMvxBindingContext BindingContext { get; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.CreateBindingsAfterBind;

        public void InflateOnDemand()
        {
            if (_isInflatedOnDemand || IsLayoutInflated)
            {
                return;
            }

            Inflate();
            _isInflatedOnDemand = true;
        }

        private void Inflate()
        {
            // AddSubviews runs on each inflate. IsLayoutInflated is reset on detach, so this
            // happens at most once for each attach period.
            AddSubviews();

            _subviewsCount = ChildCount;

            IsLayoutInflated = true;

            if (_isAttachedToWindow)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        public override void StartAnimation(global::Android.Views.Animations.Animation animation)
        {
            if (IsLayoutInflated)
            {
                base.StartAnimation(animation);
            }
        }

        protected virtual void OnLayoutAttachedToWindow()
        {
            // Clears the detach guard; it is also cleared on every window attach.
            _isDetachedFromWindow = false;
        }

        /// <param name="bindingSet">
        /// Has to be `MvxFluentBindingDescriptionSet` from MvvmCross because of the `BindableFrameLayout`
        /// has a custom binding context provided `BindingContext` property.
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

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isAttachedToWindow = true;
            _isDetachedFromWindow = false;

            // A new token for each attach. The token from the previous attach was cancelled on
            // detach.
            InflateCancellationToken = new PrivateCancellationToken();

            // OnDemand views wait for an explicit InflateOnDemand call instead of being scheduled.
            if (!IsLayoutInflated && InflatePriority != InflatePriority.OnDemand)
            {
                RootResolver.Instance
                    .Resolve<IViewActionScheduler>()
                    .InvokeOrSchedule(Inflate, InflatePriority, InflateCancellationToken.PublicToken);
            }
            else if (IsLayoutInflated)
            {
                HandleLayoutAttachedToWindow();
            }
        }

        private void HandleLayoutAttachedToWindow()
        {
            OnLayoutAttachedToWindow();

            _bindingBehavior = RootResolver.Instance
                .Resolve<IBindingBehaviorFactory>()
                .Create<TView, TViewModel>((TView) this);
        }

        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        private void HandleLayoutDetachedFromWindow()
        {
            _bindingBehavior?.Dispose();
            
            OnLayoutDetachedFromWindow();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            if (_isDetachedFromWindow)
            {
                return;
            }

            _isDetachedFromWindow = true;
            _isAttachedToWindow = false;

            InflateCancellationToken.Cancel();

            if (IsLayoutInflated)
            {
                HandleLayoutDetachedFromWindow();

                // Runs only when the layout was inflated; the next attach builds it again.
                RemoveSubviews();

                IsLayoutInflated = false;
                _isInflatedOnDemand = false;
            }

            // Reports a subclass that leaves its code-built children in place after
            // RemoveSubviews.
            if (_subviewsCount > 0 && ChildCount > 0)
            {
                _logger.DevError("You didn't remove subviews in `RemoveSubviews()` method that had been created in AddSubviews()");
            }
        }

        ~BindableFrameLayout()
        {
            MemoryMonitorService.Remove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InflateCancellationToken.TryCancel();
            }
            
            base.Dispose(disposing);
        }

        protected abstract void AddSubviews();

        protected abstract void RemoveSubviews();
    }
}
