/*
 * Recycler row for picking a drawing color from a horizontal strip of swatches, plus a Custom
 * button. The button's text color and underline show the combined selected or custom color. Each
 * time the strip rebuilds its swatch views, the row schedules a low-priority UI-thread callback.
 * That callback animates the scroll view so the selected swatch, or else the last swatch, is
 * centered. A newer sync cancels any pending scroll, and Dispose cancels both the pending scroll
 * and a running animation.
 */
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Controls.ColorPicker;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingColorRowParameterItemView : BaseRecyclerViewHolder<ColorRowParameterViewModel>
	{
		/// <summary>
		/// Kept so a running scroll can be cancelled before a new one starts and when the row is
		/// disposed.
		/// </summary>
		private Animator _scrollAnimator;
		private const int AutoscrollDurationMilliseconds = 200;
		private bool _isDisposed;
		/// <summary>
		/// Token for the most recently scheduled scroll; replacing it on each sync makes older
		/// queued callbacks do nothing.
		/// </summary>
		private PrivateCancellationToken _scrollToSelectedCancellationToken;

		public DrawingColorRowParameterItemView(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
			// The strip builds one swatch view per item through ViewFactory; the sync handler
			// attached here is detached in Dispose.
			HorizontalItemsControl.SetViewFactory(ViewFactory);
			HorizontalItemsControl.ViewModelsToViewsSynced += HorizontalItemsControlOnViewModelsToViewsSynced;
		}

		/// <summary>
		/// The cast requires every item in SelectableColors to be an IColorViewModel, or it throws
		/// InvalidCastException.
		/// </summary>
		private static View ViewFactory(object viewModel, Context context)
		{
			return new DrawingSheetSelectableColorView(context) { DataContext = (IColorViewModel)viewModel };
		}

		/// <summary>
		/// These view properties call FindViewById on each access instead of caching the result.
		/// </summary>
		private HorizontalItemsControl HorizontalItemsControl
		{
			get { return this.FindViewById<HorizontalItemsControl>(Resource.Id.drawingSheetWidthHorizontalItemsControl); }
		}

		private Button CustomButton => this.FindViewById<Button>(Resource.Id.drawingSheetCustomWidthButton);

		private View CustomButtonUnderlineView => this.FindViewById<View>(Resource.Id.drawingSheetCustomWidthButtonUnderlineView);
		private HorizontalScrollView ScrollView => this.FindViewById<HorizontalScrollView>(Resource.Id.drawingSheetWidthHorizontalScrollView);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ColorRowParameterViewModel>, ColorRowParameterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindProperty(
				HorizontalItemsControl,
				v => v.ItemsSource, vm => vm.SelectableColors);
			bindingSet.BindClick(CustomButton, vm => vm.SelectCustomColorCommand);
			// When the combined value from SelectedColorViewModel and Color has a value, the
			// button text takes that color; otherwise it falls back to the primary_text resource
			// color.
			bindingSet
				.BindOneWayCombining(
					CustomButton,
					(d, value) => d.SetTextColor(value.HasValue
						? value.Value.ToAndroidColor()
						: ColorExtensions.ColorFromResourceId(Resource.Color.primary_text)),
					ObjectAndColorToColorWhenObjectNullCombiner.Instance,
					vm => vm.SelectedColorViewModel, vm => vm.Color);
			// Same combined value: when present, the underline is shown in that color; when null,
			// it becomes Gone and takes no layout space.
			bindingSet.BindOneWayCombining(
				CustomButtonUnderlineView,
				(e, value) =>
				{
					if (value != null)
					{
						e.Visibility = ViewStates.Visible;
						e.SetBackgroundColor(value.Value.ToAndroidColor());
						return;
					}

					e.Visibility = ViewStates.Gone;
				},
				ObjectAndColorToColorWhenObjectNullCombiner.Instance,
				vm => vm.SelectedColorViewModel, vm => vm.Color);
			bindingSet.BindBackgroundToPclColor(ItemView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
		}

		private void HorizontalItemsControlOnViewModelsToViewsSynced()
		{
			// Sync events can still arrive once disposal has begun, for example when Dispose ran
			// with disposing false and the handler stayed attached.
			if (_isDisposed)
			{
				return;
			}

			if (DataContext is ColorRowParameterViewModel colorRowParameterViewModel)
			{
				var children = HorizontalItemsControl.ItemsPanel.EnumerateDirectChildren()
												 .OfType<DrawingSheetSelectableColorView>()
												 .ToArray();
				// With no swatch matching the selected view model, the last swatch is used
				// instead; if the strip has no swatches at all, Last throws.
				var selectedColorView = children
											.FirstOrDefault(child => child.DataContext == colorRowParameterViewModel.SelectedColorViewModel) ??
										children.Last();
				// Cancels an earlier scroll that has not run yet, so only the latest sync moves
				// the strip.
				_scrollToSelectedCancellationToken?.Cancel();
				_scrollToSelectedCancellationToken = new PrivateCancellationToken();
				// The positions below are read when the queued callback runs at low priority, not
				// at sync time.
				Common.Domain.Application.RootResolver.Instance.Resolve<IUIThreadDispatcher>()
						   .ExecuteAsync(() =>
									{
										// Scrolls only when the swatch is not fully inside the
										// visible range from ScrollX to ScrollX + Width.
										if (selectedColorView.Left < ScrollView.ScrollX || selectedColorView.Right > ScrollView.ScrollX + ScrollView.Width)
										{
											// Checked when the callback runs, because a newer sync
											// may have replaced this request while it was queued.
											if (_scrollToSelectedCancellationToken.IsCanceled)
											{
												return;
											}

											if (_scrollAnimator?.IsRunning == true)
											{
												_scrollAnimator.Cancel();
											}

											// The target centers the swatch. Example: Left 400,
											// Right 460 and Width 300 give (860 − 300) / 2 = 280,
											// so the swatch sits at 120 to 180 within the
											// 300-pixel viewport.
											_scrollAnimator = ObjectAnimator.OfInt(ScrollView, "ScrollX", ScrollView.ScrollX,
																				   (selectedColorView.Left + selectedColorView.Right - ScrollView.Width) / 2)
																		    .NotNull()
																			.SetDuration(AutoscrollDurationMilliseconds);
											_scrollAnimator.Start();
										}
									}, DispatcherPriority.Low, _scrollToSelectedCancellationToken.PublicToken);
			}
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			CustomButton.Text = MobileStrings.Custom;
		}

		protected override void Dispose(bool disposing)
		{
			// Set before anything else, even when disposing is false, so the sync handler stops
			// touching views from then on.
			_isDisposed = true;
			if (disposing)
			{
				// TryCancel stops a queued scroll callback from running against a disposed row.
				_scrollToSelectedCancellationToken?.TryCancel();
				if (_scrollAnimator?.IsRunning == true)
				{
					_scrollAnimator.Cancel();
				}

				_scrollAnimator?.Dispose();
				HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
			}

			base.Dispose(disposing);
		}
	}
}
