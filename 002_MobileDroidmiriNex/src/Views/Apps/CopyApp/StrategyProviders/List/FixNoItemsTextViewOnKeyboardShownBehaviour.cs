/*
 * Keeps a list tab's "no items" text above the on-screen keyboard. The constructor subscribes to
 * the keyboard's will-show and will-hide events. Each event first checks that this tab's view
 * model type matches the current tab's type. It then sets the text's FrameLayout bottom margin to
 * a dimension resource plus the keyboard height, or to the resource alone when the keyboard hides.
 * Dispose removes both handlers.
 */
using System;
using AndroidX.AppCompat.Widget;
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
	public class FixNoItemsTextViewOnKeyboardShownBehaviour : MemoryTrackingObject, IDisposable
	{
		private readonly Func<Type> _getDataContextType;
		private readonly IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;
		private readonly AppCompatTextView _noItemsTextView;

		private readonly ITopViewModelService _topViewModelService;

		public FixNoItemsTextViewOnKeyboardShownBehaviour(
			Func<Type> getDataContextType,
			AppCompatTextView noItemsTextView,
			IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource,
			ITopViewModelService topViewModelService)
		{
			_keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
			_topViewModelService = topViewModelService;
			_getDataContextType = getDataContextType;
			_noItemsTextView = noItemsTextView;

			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillBeShown;
			_keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHide;
		}

		/// <summary>
		/// Types are compared, not instances. When there is no current tab view model, the right
		/// side is null, so the check passes only if the delegate also returns null.
		/// </summary>
		private bool IsAttachedTabVisibleToUser => _getDataContextType() == _topViewModelService.CurrentTabViewModel?.GetType();

		private void OnKeyboardWillHide()
		{
			if (IsAttachedTabVisibleToUser)
				RefreshNoItemsTextBottomMargin(0);
		}

		private void OnKeyboardWillBeShown(float keyboardHeight)
		{
			if (IsAttachedTabVisibleToUser)
				RefreshNoItemsTextBottomMargin(keyboardHeight);
		}

		/// <summary>
		/// The new margin is the dimension resource plus the argument, e.g. 32 px plus a keyboard
		/// height of 800 gives 832. The float sum is truncated toward zero, and checked makes a sum
		/// beyond int range throw OverflowException. Other layout parameter types are only logged,
		/// and their margin is left unchanged.
		/// </summary>
		private void RefreshNoItemsTextBottomMargin(float bottomMargin)
		{
			var layoutParams = _noItemsTextView.LayoutParameters;

			if (layoutParams is Android.Widget.FrameLayout.LayoutParams frameLayoutParams)
				frameLayoutParams.BottomMargin = checked((int) (ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.cavity_small_material_double) + bottomMargin));
			else
				_logger.Error("Expected proper parent layout cast. Was not LinearLayout or FrameLayout");
		}

		/// <summary>
		/// The instance comes from a container factory. The caller must keep the returned
		/// IDisposable and dispose it, or the event source keeps the handlers and this object
		/// alive.
		/// </summary>
		public static IDisposable Attach(Func<Type> getDataContextType, AppCompatTextView noItemsTextView) =>
			Resolver.Instance.Resolve<IFactory<Func<Type>, AppCompatTextView, FixNoItemsTextViewOnKeyboardShownBehaviour>>().Create(getDataContextType, noItemsTextView);

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FixNoItemsTextViewOnKeyboardShownBehaviour));

		public void Dispose()
		{
			_keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillBeShown;
			_keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHide;
		}
	}
}
