/*
 * Base fragment that builds a FrameLayout root and either inflates LayoutId into it at once
 * (Blocking priority) or holds a ViewStub placeholder, which OnViewStateRestored hands to
 * IViewActionScheduler for later inflation. Once the real layout exists, OnLayoutCreated and then
 * BindAndLocalize run: they create the binding behavior, localize the view, install the touch
 * listener and subscribe to culture changes. DestroyView undoes this, whether it is reached from
 * OnDestroyView or from OnFragmentRemove, and runs once per created view. InflatePriority survives
 * recreation through the saved-instance bundle.
 */
using System.ComponentModel;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using Common.Domain.Application;
using Common.Domain.Performance;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseFragment<TViewModel> : Fragment, View.IOnTouchListener, IInflatePriorityProvider, IMvxLayoutInflaterHolder, IFragmentWithDataContext, IBindable<TViewModel>, IMvxBindingContextOwner, IFragmentRemoveListener, ICurrentCultureChangedUIThreadListener
        where TViewModel : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Bundle key for InflatePriority; it is the subclass's full type name, so each fragment
        /// type writes its own entry.
        /// </summary>
        private readonly string _bundleKey;
        protected readonly ILogger Logger;

        private IBindingBehavior _bindingBehavior;
        private PrivateCancellationToken _inflateCancellationTokenSource;

        /// <summary>
        /// Set by OnFragmentRemove and never cleared; it stops both view state restoration and any
        /// later scheduled inflation.
        /// </summary>
        private bool _isFragmentRemoved;

        /// <summary>
        /// The FrameLayout returned from CreateView, kept so DestroyView can empty and dispose it.
        /// </summary>
        private View _rootView;

        /// <summary>
        /// Assigned only when CreateView uses a placeholder; it stays set after inflation and is
        /// cleared only by DestroyView.
        /// </summary>
        private ViewStub _viewStub;
        /// <summary>
        /// Reset in OnCreateView and set by DestroyView, so teardown runs once even when
        /// OnFragmentRemove and OnDestroyView both reach it.
        /// </summary>
        protected bool IsViewDestroyed;

        protected BaseFragment()
        {
            _bundleKey = GetType().FullName;
            // Paired with MemoryMonitorService.Remove in the finalizer.
            MemoryMonitorService.Add(this);

            Logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new Mobile.Droid.miriNex.MvxConfiguration.BindingContext(this);
        }

        protected virtual int LayoutId => 2131427617;
        /// <summary>
        /// True when no view exists yet or any longer, or when the fragment is being removed;
        /// TryInflateViewStub skips inflation in that case.
        /// </summary>
        private bool IsViewDisposedOrRemoving => View == null || IsRemoving;

        /// <summary>
        /// True once the real layout sits in the view tree: CreateView sets it for Blocking,
        /// TryInflateViewStub sets it for deferred inflation, and DestroyView clears it.
        /// </summary>
        protected bool IsLayoutInflated { get; private set; }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The cast requires the set to be a BindingSetWrapper for this exact fragment type; it
            // unwraps the MvvmCross set and passes it on with the current View.
            CreateBindings(View, ((BindingSetWrapper<BaseFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        public TViewModel DataContext
        {
            get
            {
                // Both accessors assert the UI thread, because the binding context is read and
                // replaced only there.
                ThreadAssert.IsUI();
                return (TViewModel)BindingContext.DataContext;
            }

            set
            {
                ThreadAssert.IsUI();
                BindingContext.DataContext = value;
            }
        }

        public IMvxBindingContext BindingContext { get; }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.FirstTime;
        }

        object IFragmentWithDataContext.DataContext => DataContext;
        public virtual InflatePriority InflatePriority { get; set; }

        /// <summary>
        /// Returning true consumes every touch that reaches the root view this listener is
        /// installed on.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
            {
                Logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");

                // Must run before OnCreateView, because CreateView chooses immediate or deferred
                // inflation from InflatePriority.
                RestoreInflatePriority(savedInstanceState);

                RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);

                base.OnCreate(savedInstanceState.NullifyIfEmpty());
            }
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
            {
                base.OnViewStateRestored(savedInstanceState);
                if (_isFragmentRemoved)
                {
                    Logger.Info("OnViewStateRestored rejected because fragment has already been removed");
                    return;
                }

                // Blocking case: CreateView already inflated the layout, so setup runs here
                // directly instead of through the scheduler.
                if (IsLayoutInflated)
                {
                    OnLayoutCreated();
                    BindAndLocalize();
                    return;
                }

                // The scheduler either runs TryInflateViewStub now or queues it by
                // InflatePriority; DestroyView cancels the token, so a queued inflation is dropped
                // once its view is gone.
                Resolver.Instance.Resolve<IViewActionScheduler>().InvokeOrSchedule(TryInflateViewStub, InflatePriority, _inflateCancellationTokenSource?.PublicToken ?? PublicCancellationToken.None);
            }
        }

        protected virtual void OnLayoutCreated()
        {
        }

        private void RestoreInflatePriority(Bundle savedInstanceState)
        {
            if (savedInstanceState == null)
            {
                return;
            }

            // A bundle without this key leaves the priority at its default value.
            InflatePriority = savedInstanceState.GetValueOrDefault<InflatePriority>(_bundleKey);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (outState != null)
            {
                // Saved so a recreated fragment picks the same inflation mode in CreateView.
                outState.Put(_bundleKey, InflatePriority);
            }

            Logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        /// <summary>
        /// Sealed so every view starts with a fresh cancellation token and a cleared destroyed
        /// flag; subclasses customize through CreateView instead.
        /// </summary>
        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreateView", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
            {
                IsViewDestroyed = false;
                _inflateCancellationTokenSource = new PrivateCancellationToken();
                base.OnCreateView(inflater, container, savedInstanceState);
                _rootView = CreateView(inflater);
                return _rootView;
            }
        }

        private void TryInflateViewStub()
        {
            // A scheduled call can arrive after the view is destroyed, while the fragment is
            // removing, after removal, or after the layout already exists; each of these makes it
            // a no-op.
            if (IsViewDisposedOrRemoving || IsLayoutInflated || _isFragmentRemoved)
            {
                return;
            }

            Logger.Info($"Inflate invoked for {GetType().Name}");

            using (TimeLog.Start(this, "TryInflateViewStub"))
            {
                // Inflating replaces the stub inside the FrameLayout with the layout; with
                // InflatedId set to -1 the inflated root keeps its own id.
                _viewStub?.Inflate();
                IsLayoutInflated = true;
                OnLayoutCreated();
                BindAndLocalize();
                // If the fragment resumed before deferred inflation finished, OnResume skipped
                // OnLayoutResume, so it is called here instead.
                if (IsResumed)
                {
                    OnLayoutResume();
                }
            }
        }

        public override void OnDestroyView()
        {
            Logger.Info("OnDestroyView");
            DestroyView();
            base.OnDestroyView();
        }

        /// <summary>
        /// Order matters: bindings are disposed first, OnLayoutDestroy still needs View, and the
        /// culture listener is removed only when the layout was inflated, because only then did
        /// BindAndLocalize add it. Cancelling the token last drops any queued inflation.
        /// </summary>
        private void DestroyView()
        {
            if (IsViewDestroyed)
            {
                return;
            }

            IsViewDestroyed = true;
            using (TimeLog.Start(this, nameof(DestroyView)))
            {
                using (SystemTrace.Measure(() => $"OnDestroyView {GetType().Name}", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
                {
                    _bindingBehavior?.Dispose();
                    if (IsLayoutInflated)
                    {
                        OnLayoutDestroy();
                        RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
                    }

                    _viewStub = null;
                    IsLayoutInflated = false;
                    _inflateCancellationTokenSource?.Cancel();
                }
            }

            if (_rootView is ViewGroup viewGroup)
            {
                viewGroup.RemoveAllViews();
            }

            _rootView?.Dispose();
            _rootView = null;
        }

        protected virtual View CreateView(LayoutInflater inflater)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
            {
                var frameLayout = new FrameLayout(Context);
                frameLayout.SetBackgroundColor(2131034163.ColorFromResourceId());
                View view;
                // Example: Blocking gives an inflated layout at once; any other priority gives an
                // empty ViewStub that is inflated later.
                if (InflatePriority == InflatePriority.Blocking)
                {
                    view = InflateOriginalLayout(frameLayout, inflater);
                    IsLayoutInflated = true;
                }
                else
                {
                    _viewStub = CreateViewStub();
                    view = _viewStub;
                }

                frameLayout.AddView(view);
                return frameLayout;
            }
        }

        private View InflateOriginalLayout(ViewGroup frameLayout, LayoutInflater inflater)
        {
            // With attachToRoot false the inflated root is returned unattached and CreateView adds
            // it; the FrameLayout only supplies layout parameters.
            return inflater.Inflate(LayoutId, frameLayout, false);
        }

        private ViewStub CreateViewStub()
        {
            return new ViewStub(Context, LayoutId) { InflatedId = -1 };
        }

        protected T FindViewById<T>(int id) where T : View
        {
            // Looks up on the current root view, so ids from LayoutId resolve only after inflation
            // and while a view exists.
            return View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutDestroy()
        {
            View.SetOnTouchListener(null);
        }

        /// <summary>
        /// Skipped while there is no view; otherwise it reapplies the static texts and makes
        /// existing bindings refresh.
        /// </summary>
        public virtual void OnCurrentCultureChangedInUIThread()
        {
            if (View != null)
            {
                Localize(View);
                _bindingBehavior?.InvalidateBindings();
            }
        }

        private void BindAndLocalize()
        {
            using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}"))
            {
                // The behavior is stored so that DestroyView can dispose it and culture changes
                // can invalidate its bindings.
                _bindingBehavior = Common.Domain.Application.RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseFragment<TViewModel>, TViewModel>(this);
                Localize(View);
                View.SetOnTouchListener(this);
                // Removed again in DestroyView under the IsLayoutInflated check, which matches the
                // fact that this method runs only after inflation.
                Common.Domain.Application.RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.AddListener(this, true);
            }
        }

        protected virtual void OnLayoutResume()
        {
        }

        public override void OnResume()
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume", LOGGING_MODE: SystemTraceLoggingMode.ONLY_ON_DEBUG))
            {
                base.OnResume();
                View.HideKeyboard();
                // While inflation is still pending, TryInflateViewStub calls OnLayoutResume when
                // it completes.
                if (IsLayoutInflated)
                {
                    OnLayoutResume();
                }
            }
        }

        public void OnFragmentRemove()
        {
            Logger.Info("OnFragmentRemove");
            // Set before teardown so a queued inflation or a later OnViewStateRestored call does
            // nothing.
            _isFragmentRemoved = true;
            DestroyView();
        }

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        ~BaseFragment()
        {
            MemoryMonitorService.Remove();
        }

        /// <summary>
        /// Gives MvvmCross the fragment's own LayoutInflater.
        /// </summary>
        Android.Views.LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;
    }
}
