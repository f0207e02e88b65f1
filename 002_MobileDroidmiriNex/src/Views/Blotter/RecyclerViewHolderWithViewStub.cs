/*
 * Base class for recycler item holders whose real content sits in a ViewStub that is inflated only
 * when the item is first attached to the window. Each attach queues inflation, the post-inflation
 * hook, localization, binding and culture subscription on a per-holder scheduler, each under its
 * method name as key. A fresh cancellation token is used for each attach, so a detach cancels work
 * that is still pending. The bindings can be cleared and reapplied later, which is how a culture
 * change refreshes bound text.
 */
using System;
using System.Diagnostics;
using Android.Runtime;
using Android.Views;
using Common.Domain.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Services;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public abstract class RecyclerViewHolderWithViewStub<TViewModel> : MvxRecyclerViewHolder, IBindableViewHolder, IViewHolderWithPreview, ICurrentCultureChangedUIThreadListener
        where TViewModel : class
    {
        private readonly IOneTimeOperationScheduler _scheduler;
        /// <summary>
        /// Starts cancelled by the constructor, so nothing is scheduled against a live token before
        /// the first attach.
        /// </summary>
        private IPrivateCancellationToken _attachedToken = new PrivateCancellationToken();

        private bool _bindingsApplied;
        private bool _isAttachedToWindow;
        private bool _readyToBind;
        private bool _subscribedOnce;

        protected RecyclerViewHolderWithViewStub(View itemView, IMvxAndroidBindingContext context)
            : base(itemView.NotNull(), context)
        {
            _attachedToken.Cancel();
            var name = $"{GetType().Name} {RuntimeIdProvider.GenerateId()}";
            // The name joins the concrete type with a runtime id, so each holder gets its own
            // scheduler.
            _scheduler = RootResolver.Instance.Resolve<IOneTimeOperationSchedulerFactory>().Create(name);
        }

        protected TViewModel ViewModel
        {
            // A hard cast: a DataContext of another type throws InvalidCastException, while a null
            // DataContext gives null.
            [DebuggerStepThrough] get => (TViewModel) DataContext;
        }

        protected bool IsAttachedToWindow
        {
            [DebuggerStepThrough] get => _isAttachedToWindow;
            set
            {
                if (_isAttachedToWindow == value)
                {
                    return;
                }

                _isAttachedToWindow = value;
                // Raised only on a real change, so repeated attach or detach calls do not fire the
                // event twice.
                IsAttachedToWindowChanged.Raise(this);
            }
        }

        public void ClearBindings()
        {
            _bindingsApplied = false;
            BindingContext?.ClearAllBindings();
        }

        public void RestoreBindings()
        {
            // _readyToBind is set only by Bind, so this does nothing until the first scheduled
            // Bind has run, and nothing if bindings are already in place.
            if (_readyToBind && !_bindingsApplied)
                Bind();
        }

        void ICurrentCultureChangedUIThreadListener.OnCurrentCultureChangedInUIThread()
        {
            if (!IsAttachedToWindow)
            {
                return;
            }

            // Static texts are set first, then bindings are rebuilt so bound values are read again
            // under the new culture.
            Localize();
            ClearBindings();
            RestoreBindings();
        }

        public void UpdatePreview(object viewModel)
        {
            OnUpdatePreview((TViewModel) viewModel);
        }

        [UsedImplicitly]
        public event EventHandler IsAttachedToWindowChanged;

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Replaces the token cancelled by the last detach, so the operations queued below can
            // run.
            _attachedToken = new PrivateCancellationToken();

            EnqueueIfNotDone(Inflate, nameof(Inflate));
            EnqueueIfNotDone(OnViewStubInflated, nameof(OnViewStubInflated));
            EnqueueIfNotDone(Localize, nameof(Localize));
            EnqueueIfNotDone(Bind, nameof(Bind));
            // Detach always removes the listener, so once the queued subscription has run, each
            // later attach must re-add it directly.
            if (_subscribedOnce)
                SubscribeToLocalizationChange();
            else
                EnqueueIfNotDone(SubscribeToLocalizationChange, nameof(SubscribeToLocalizationChange));

            // Set after queuing, so the change event fires once the work for this attach has been
            // handed to the scheduler.
            IsAttachedToWindow = true;
        }

        private void SubscribeToLocalizationChange()
        {
            _subscribedOnce = true;
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>()
                .CurrentCultureChangedEvent.AddListener(this, true);
        }

        protected virtual void OnViewStubInflated()
        {
        }

        private void EnqueueIfNotDone(Action operation, string operationKey)
        {
            _scheduler.EnqueueIfNotDone(operation, operationKey, _attachedToken.PublicToken);
        }

        private void Inflate()
        {
            var viewStub = ItemView.FindViewById<ViewStub>(ViewStubResourceId).NotNull();
            // After inflation the stub is replaced in the layout, so this lookup works only before
            // the first inflation.
            viewStub.Inflate();
        }

        public override void OnDetachedFromWindow()
        {
            IsAttachedToWindow = false;

            // Cancels queued operations that have not run yet, such as a Bind still pending when
            // the item scrolls away.
            _attachedToken.Cancel();

            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>()
                .CurrentCultureChangedEvent.RemoveListener(this);

            // Base detach comes last, after this holder has cleared its own state.
            base.OnDetachedFromWindow();
        }

        protected virtual void Localize()
        {
        }

        private void Bind()
        {
            _readyToBind = true;
            // Both flags are set before the bindings are built, so ClearBindings can later reset
            // only _bindingsApplied.
            _bindingsApplied = true;
            var set = new MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<TViewModel>, TViewModel>(this);
            CreateBindings(set);
            set.Apply();
        }

        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected T FindViewById<T>(int id) where T : View => ItemView.FindViewById<T>(id);

        protected abstract int ViewStubResourceId { get; }

        protected abstract void OnUpdatePreview(TViewModel viewModel);
    }
}
