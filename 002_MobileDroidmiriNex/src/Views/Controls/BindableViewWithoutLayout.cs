/*
 * Gives a plain View without child layout an MvvmCross binding context whose bindings exist only
 * while the view is attached to a window. Binding starts from OnAttachedToWindow, runs
 * asynchronously after the MvvmCross initialization task and the data context's own
 * initialization, and then applies the bindings that CreateBindings describes. Detaching clears
 * the bindings and the click listener and cancels the token of that attach period, so a bind still
 * waiting on an await stops instead of applying. The constructor and each binding step are
 * measured with tracing scopes.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [PublicAPI]
    public abstract class BindableViewWithoutLayout<TView, TViewModel> : View, IBindable<TViewModel>, IMvxBindingContextOwner
        where TView : BindableViewWithoutLayout<TView, TViewModel>, IMvxBindingContextOwner
        where TViewModel : class
    {
        /// <summary>
        /// One token per attach period; Bind captures the current one so a later attach cannot
        /// revive an older, cancelled run.
        /// </summary>
        private PrivateCancellationToken _attachedStateCancellationToken;
        /// <summary>
        /// Tracks whether a bind was started in the current attach period.
        /// </summary>
        private bool _bound;

        private bool _isAttachedToWindow;

        protected BindableViewWithoutLayout(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name} ctor"))
            {
                MemoryMonitorService.Add(this);
                
                using (TimeLog.Start(this, nameof(BindableViewWithoutLayout<TView, TViewModel>)))
                using (SystemTrace.Measure(() => $"{GetType().Name} BindableViewWithoutLayout"))
                {
                    SaveEnabled = true;
                    BindingContext = new MvxBindingContext();

                    // The view is never attached during construction, so this call returns at once
                    // and binding first happens on attach.
                    OnInitialized();
                }
            }
        }

        public IMvxBindingContext BindingContext { get; }

        [MvxSetToNullAfterBinding]
        public TViewModel DataContext
        {
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual BindMode Prebind(TViewModel viewModel) => BindMode.CreateBindingsAfterBind;

        public void CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(((BindingSetWrapper<TView, TViewModel>) bindingSet).BindingSet);
        }

        protected void OnInitialized()
        {
            using (TimeLog.Start(this))
            using (SystemTrace.Measure(() => $"{GetType().Name} OnInitialized"))
            {
                BindIfNeeded();
            }
        }

        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        ~BindableViewWithoutLayout()
        {
            MemoryMonitorService.Remove();
        }

        private void BindIfNeeded()
        {
            // Binding needs an attach and happens once per attach period; Unbind on detach resets
            // the flag.
            if (_bound || !_isAttachedToWindow)
            {
                return;
            }

            // Set before the asynchronous work starts, so calls made while Bind is awaiting do not
            // start a second bind.
            _bound = true;
            Bind();
        }

#pragma warning disable 4014
        private async void Bind()
        {
            var cancellationToken = _attachedStateCancellationToken;
            // The property pattern is false for a null token, so a missing token passes this check
            // and is only handled further down.
            if (cancellationToken is {IsCanceled: true})
            {
                return;
            }

            using (SystemTrace.Measure(() => $"Bind {GetType().Name}"))
            {
                await RootResolver.Instance.Resolve<IMvxInitializationTask>().Instance;

                // Checked again after every await because a detach may have happened while
                // waiting.
                if (cancellationToken is {IsCanceled: true})
                {
                    return;
                }

                var bindingSet = new MvxFluentBindingDescriptionSet<TView, TViewModel>((TView) this);

                // Without a token there is nothing to pass to the data context wait, so no
                // bindings are created.
                if (cancellationToken == null)
                {
                    return;
                }

                await DataContext.AwaitInitializationIfNeededAsync(cancellationToken.PublicToken);
                
                if (cancellationToken is {IsCanceled: true})
                {
                    return;
                }
            
                // Subclasses fill the set, and Apply then creates the bindings in the binding
                // context that Unbind clears.
                CreateBindings(bindingSet);
                bindingSet.Apply();
            }
        }
#pragma warning restore 4014

        protected sealed override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // The token is created before BindIfNeeded so Bind captures the token of this attach
            // period.
            _attachedStateCancellationToken = new PrivateCancellationToken();
            _isAttachedToWindow = true;
            BindIfNeeded();
        }

        protected sealed override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // A click listener set while attached is dropped on each detach and has to be set
            // again after the next attach.
            SetOnClickListener(null);
            Unbind();
            _isAttachedToWindow = false;

            // Cancelled after Unbind so a Bind still awaiting returns instead of applying bindings
            // to a detached view.
            _attachedStateCancellationToken?.Cancel();
        }

        private void Unbind()
        {
            _bound = false;
            BindingContext.ClearAllBindings();
        }
    }
}
