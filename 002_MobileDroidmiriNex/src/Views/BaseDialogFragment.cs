/*
 * Base for MvvmCross-bound dialog fragments that ties a TViewModel to the Android fragment
 * lifecycle. The constructor registers the instance with the memory monitor and creates the
 * binding context. OnCreateView inflates LayoutId through CreateView, and OnViewStateRestored then
 * runs OnLayoutCreated, which sets cancelability, styles, creates the binding behavior, localizes
 * and installs the touch listener. OnResume hides the keyboard and tracks the screen. Teardown
 * runs in order: OnDestroyView disposes bindings, OnDetach clears the DataContext and OnDestroy
 * disposes the back-stack behavior. A cancel raises TouchedOutside only for subclasses that report
 * IsTouchOutsideCancelable.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using JetBrains.Annotations;
using Common.Domain;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using static Core.Framework.Extension.Extensions.ToStringExtensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.TestTools.Performance;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using System;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class BaseDialogFragment<TViewModel> : DialogFragment, View.IOnTouchListener, IMvxLayoutInflaterHolder, IBindable<TViewModel>, IFragmentWithDataContext, IBackStackView, IDialogFragment
		where TViewModel : class, IDialogViewModel
	{
		private readonly ILogger _logger;
		private IBindingBehavior _bindingBehavior;
		private ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

		protected BaseDialogFragment()
		{
			MemoryMonitorService.Add(this);
			_logger = LoggerFactory.GetClassLogger(GetType().Name);
			BindingContext = new BindingContext(this);
		}

		/// <summary>
		/// Sealed so subclasses cannot override it; OnLayoutCreated assigns it from
		/// IsTouchOutsideCancelable on every view creation, so a value set elsewhere earlier is
		/// overwritten.
		/// </summary>
		[Obsolete("Please use " + nameof(IsTouchOutsideCancelable) + " instead")]
		public sealed override bool Cancelable
		{
			get => base.Cancelable;

			set => base.Cancelable = value;
		}

		protected virtual bool IsTouchOutsideCancelable { get; }

		[CanBeNull]
		public IBackStackItem BackStackItem { get; set; }

		public void Initialize()
		{
		}

		/// <summary>
		/// The cast throws InvalidCastException for any binding set that is not this wrapper type;
		/// View is passed as-is, so it is null if bindings are created before OnCreateView.
		/// </summary>
		void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
		{
			var wrapper = (BindingSetWrapper<BaseDialogFragment<TViewModel>, TViewModel>)bindingSet;
			CreateBindings(View, wrapper.BindingSet);
		}

		public TViewModel DataContext
		{
			get
			{
				// Throws off the UI thread; the setter below has the same check, and OnDetach and
				// TrackAnalytic go through both.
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

		public virtual BindMode Prebind(TViewModel viewModel) => BindMode.Default;

		object IFragmentWithDataContext.DataContext => DataContext;

		/// <summary>
		/// Returning true consumes every touch reaching the root view, so it goes no further.
		/// </summary>
		public bool OnTouch(View view, MotionEvent e) => true;

		public event EventHandler TouchedOutside;

		public override void OnCreate(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreate", SystemTraceLoggingMode.ProductionPerfomance))
			{
				_logger.Info($"OnCreate((Bundle {savedInstanceState.ToStringOrNullValue()}))");
				// The bundle is cleared if needed before NullifyIfEmpty, so base.OnCreate gets
				// null instead of an empty bundle.
				RootResolver.Instance.Resolve<IClearBundleIfNeededService>().ClearIfNeeded(savedInstanceState);
				savedInstanceState = savedInstanceState.NullifyIfEmpty();
				base.OnCreate(savedInstanceState);
			}

			// Created after base.OnCreate and disposed in OnDestroy.
			_obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnViewStateRestored", SystemTraceLoggingMode.ProductionPerfomance))
			{
				base.OnViewStateRestored(savedInstanceState);
				// Runs on each view creation, including the first with a null bundle, so layout
				// setup repeats whenever the view is recreated.
				OnLayoutCreated();
			}
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			// The length of the bundle's string form is logged as a rough size; a null bundle logs
			// an empty value.
			_logger.Info($"Bundle length: {outState?.ToString().Length}");
		}

		public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnCreateView", SystemTraceLoggingMode.ProductionPerfomance))
				return CreateView(inflater, container);
		}

		public override void OnDetach()
		{
			_logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
			if (DataContext != null)
			{
				DataContext = default;
			}

			base.OnDetach();
		}

		public override void OnDestroyView()
		{
			using (TimeLog.Start(this))
			using (SystemTrace.Measure(() => $"OnDestroyView {GetType().Name}", SystemTraceLoggingMode.ProductionPerfomance))
			{
				// Null-conditional because the behavior exists only once OnLayoutCreated has run;
				// bindings are released before the touch listener is removed and before the view
				// goes.
				_bindingBehavior?.Dispose();
				OnLayoutDestroy();
				base.OnDestroyView();
			}
		}

		protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.CreateView", SystemTraceLoggingMode.ProductionPerfomance))
			{
				// attachToRoot is false; the dialog fragment attaches the returned view itself.
				View view = inflater.Inflate(LayoutId, container, false);

				// Outside touches may cancel, but only while Cancelable is true; OnLayoutCreated
				// sets that from IsTouchOutsideCancelable.
				Dialog.SetCanceledOnTouchOutside(true);

				return view;
			}
		}

		protected T FindViewById<T>(int id) where T : View
		{
			// View is null before OnCreateView returns and after the view is destroyed; calling
			// then throws instead of returning null.
			if (View == null)
				throw new System.InvalidOperationException("View doesn't exist");

			return View.FindViewById<T>(id);
		}

		protected virtual void OnLayoutDestroy()
		{
			// Drops the listener installed in OnLayoutCreated so the view no longer holds the
			// fragment.
			View.SetOnTouchListener(null);
		}

		protected virtual void OnLayoutCreated()
		{
			using (SystemTrace.Measure(() => $"OnLayoutCreated {GetType().Name}", SystemTraceLoggingMode.ProductionPerfomance))
			{
				Cancelable = IsTouchOutsideCancelable;

				ApplyStyles();

				// Created after ApplyStyles and before Localize and the touch listener;
				// OnDestroyView disposes it.
				_bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseDialogFragment<TViewModel>, TViewModel>(this);
				Localize(View);
				View.SetOnTouchListener(this);
			}
		}

		protected abstract int LayoutId { get; }

		protected virtual void ApplyStyles()
		{
		}

		private void OnLayoutResume()
		{
			TrackAnalytic();
		}

		private void TrackAnalytic()
		{
			// With no view model attached nothing is tracked.
			if (DataContext != null)
			{
				ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
			}
		}

		public override void OnResume()
		{
			using (SystemTrace.Measure(() => $"{GetType().Name}.OnResume", SystemTraceLoggingMode.ProductionPerfomance))
			{
				base.OnResume();

				View.HideKeyboard();

				OnLayoutResume();
			}
		}

		public sealed override void OnCancel(IDialogInterface dialog)
		{
			base.OnCancel(dialog);
			// A cancel raises TouchedOutside only when the subclass allows cancelling.
			if (IsTouchOutsideCancelable)
			{
				OnTouchOutsideClick();
			}
		}

		private void OnTouchOutsideClick()
		{
			TouchedOutside.Raise();
		}

		protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
		{
		}

		protected virtual void Localize(View view)
		{
		}

		~BaseDialogFragment()
		{
			// Pairs with MemoryMonitorService.Add in the constructor.
			MemoryMonitorService.Remove();
		}

		LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;

		public override void OnDestroy()
		{
			_logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
			_obtainBackStackItemBehavior?.Dispose();
			base.OnDestroy();
		}
	}
}
