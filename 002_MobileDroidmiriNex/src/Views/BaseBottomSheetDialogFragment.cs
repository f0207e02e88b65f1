/*
 * Abstract base for bottom-sheet dialog fragments bound to a dialog view model through an
 * MvvmCross binding context. OnCreate clears the saved bundle if needed and starts back-stack
 * tracking. OnCreateView inflates LayoutId. OnViewStateRestored sets cancelability, creates the
 * binding behavior, localizes the view and installs a touch listener. OnResume hides the keyboard
 * and tracks the screen. OnDestroyView, OnDetach and OnDestroy undo this work. Subclasses supply
 * LayoutId and may override CreateBindings, Localize and OnTouchOutsideClick. The constructor
 * registers the instance with the memory monitor, and the finalizer removes it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Google.Android.Material.BottomSheet;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation.BackStack;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using Mobile.Droid.miriNex.Infrastructure.Views;
using static Core.Framework.Extension.Extensions.ToStringExtensions;
using Common.Domain.MemoryProfiling;
using Common.Domain.Application;
using Common.Domain.Performance;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseBottomSheetDialogFragment<TViewModel> : BottomSheetDialogFragment,
        View.IOnTouchListener,
        IMvxLayoutInflaterHolder,
        IFragmentWithDataContext,
        IBindable<TViewModel>,
        IMvxBindingContextOwner,
        IBackStackView,
        IDialogFragment
        where TViewModel : class, IDialogViewModel
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Created in OnLayoutCreated and disposed in OnDestroyView, so the bindings live only as
        /// long as the view.
        /// </summary>
        private IBindingBehavior _bindingBehavior;
        /// <summary>
        /// Created at the end of OnCreate and disposed in OnDestroy.
        /// </summary>
        private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

        protected abstract int LayoutId { get; }

        protected BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Add(this);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new BindingContext(this);
        }

        /// <summary>
        /// The setter still works inside the class: OnLayoutCreated sets it from
        /// IsTouchOutsideCancelable.
        /// </summary>
        [Obsolete("Please use IsTouchOutsideCancelable instead")]
        public sealed override bool Cancelable
        {
            get => base.Cancelable;
            set => base.Cancelable = value;
        }

        /// <summary>
        /// Defaults to false, so the sheet cannot be cancelled unless a subclass opts in. When it
        /// is true, any cancel also calls OnTouchOutsideClick.
        /// </summary>
        protected virtual bool IsTouchOutsideCancelable => false;

        public IBackStackItem BackStackItem { get; set; }

        public void Initialize()
        {
        }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The binding set must be the wrapper for this exact fragment and view-model type, or
            // the cast throws. The inner fluent set goes to the virtual CreateBindings together
            // with the current View.
            CreateBindings(View, ((BindingSetWrapper<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        public TViewModel DataContext
        {
            get
            {
                // Reading or writing the data context is asserted to happen on the UI thread.
                ThreadAssert.IsUI();
                return (TViewModel) BindingContext.DataContext;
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
            return BindMode.DefaultBind;
        }

        object IFragmentWithDataContext.DataContext => DataContext;

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;

        /// <summary>
        /// Returning true marks every touch on the root view as consumed.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            return true;
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate"))
            {
                _logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");
                RootResolver.Instance
                    .Resolve<IClearBundleIfNeededService>()
                    .ClearIfNeeded(savedInstanceState);

                // The clear service runs first, and only then does the bundle pass through
                // NullifyIfEmpty to the base.
                base.OnCreate(savedInstanceState.NullifyIfEmpty());
            }

            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored"))
            {
                base.OnViewStateRestored(savedInstanceState);
                // Layout setup runs here, after view state is restored, so bindings and
                // cancelability are applied to the restored view.
                OnLayoutCreated();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // This logs the length of the bundle's ToString text, not its byte size. A null bundle
            // logs an empty value.
            _logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreateView"))
            {
                return CreateView(inflater, container);
            }
        }

        public override void OnDetach()
        {
            _logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
            // Clearing the data context detaches the view model from the bindings before the
            // fragment leaves its activity.
            if (DataContext != null)
                DataContext = null;

            base.OnDetach();
        }

        public override void OnDestroyView()
        {
            using (TimeLog.Start(this))
            using (SystemTrace.Measure(() => $"OnDestroyView {GetType().Name}"))
            {
                // Null-conditional because OnLayoutCreated may not have run for this view.
                _bindingBehavior?.Dispose();

                OnLayoutDestroy();

                base.OnDestroyView();
            }
        }

        protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView"))
            {
                View view = inflater.Inflate(LayoutId, container, false);
                // Outside-touch cancel is switched on here, but it takes effect only when
                // Cancelable, set later from IsTouchOutsideCancelable, is true.
                Dialog.SetCanceledOnTouchOutside(true);
                return view;
            }
        }

        [return: MaybeNull]
        protected T FindViewById<T>(int id) where T : View
        {
            // Throws when no view exists, for example before OnCreateView; otherwise it returns
            // null when no view has the id.
            return View == null
                ? throw new InvalidOperationException("View doesn't exist")
                : View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutDestroy()
        {
            // Removes the touch listener that OnLayoutCreated installed.
            View.SetOnTouchListener(null);
        }

        protected virtual void OnLayoutCreated()
        {
            using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}"))
            {
                Cancelable = IsTouchOutsideCancelable;
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>()
                    .Create<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>(this);

                Localize(View);
                View.SetOnTouchListener(this);
            }
        }

        private void OnLayoutResume()
        {
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            if (DataContext != null)
                ScreenAnalyticStaticService.TrackScreen(((IAnalyticIdProvider) DataContext).AnalyticScreenId);
        }

        public override void OnResume()
        {
            using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume"))
            {
                base.OnResume();
                // The keyboard is hidden on every resume, before the screen is tracked.
                View.HideKeyboard();
                OnLayoutResume();
            }
        }

        public sealed override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            // When enabled, every cancel is reported here, including cancels that are not outside
            // touches, such as the back button.
            if (IsTouchOutsideCancelable)
                OnTouchOutsideClick();
        }

        protected virtual void OnTouchOutsideClick()
        {
        }

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        ~BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Remove();
        }

        public override void OnDestroy()
        {
            _logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }
    }
}
