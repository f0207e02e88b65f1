/*
 * A drop-down selector whose closed state shows the selected item through a template view and
 * whose open state is a modal ListPopupWindow anchored to the control. XML attributes are read
 * first, because they choose the inflated layout and size the popup. The adapter serves the popup
 * rows and also builds the closed-state view. Tapping a row raises the adapter's ItemIndexClicked,
 * which sets SelectedItem, rebuilds the selected view, raises SelectedItemChanged and closes the
 * popup. The popup is also closed when the application is deactivated and when the view is
 * detached, where its event handlers are removed.
 */
using System;
using System.Collections;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Infrastructure.Extensions;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.WeakSubscription;
using Common.Domain.Application;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	[Register("ctrader.ComboBoxWithMultipleLayouts")]
	public class ComboBoxWithMultipleLayouts : ConstraintLayout
	{
		private const string Tag = "ComboBoxWithMultipleLayouts";

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(Tag);

		/// <summary>
		/// Fraction of the screen width used as the negative horizontal offset of the full-screen
		/// popup.
		/// </summary>
		private const double HorizontalOffsetCoefficient = 0.065;

		/// <summary>
		/// Fraction of the screen height used as the negative vertical offset of the full-screen
		/// popup, lifting it by half the screen height.
		/// </summary>
		private const double VerticalOffsetCoefficient = 0.5;

		private const double FullscreenPaddingCoefficient = 0.15;

		private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;

		private Android.Widget.FrameLayout SelectedItemContainer => FindViewById<Android.Widget.FrameLayout>(Resource.Id.SelectedItemContainer);

		private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.Arrow);

		private View BottomLine => FindViewById<View>(Resource.Id.Spacer);

		/// <summary>
		/// Parsed from the arrow gravity attribute in ProcessAttributes and applied to the arrow
		/// when the view is attached.
		/// </summary>
		private GravityFlags _arrowImageViewGravity;

		/// <summary>
		/// Null when the attribute is absent, in which case the popup keeps its default horizontal
		/// offset.
		/// </summary>
		private float? _dropDownHorizontalOffset;

		/// <summary>
		/// Null when the attribute is absent, in which case the popup keeps its default width.
		/// </summary>
		private float? _dropDownWidth;

		private bool _isUnderlined;

		/// <summary>
		/// The closed-state view; it stays null until CreateSelectedViewIfNeeded runs with a
		/// non-null SelectedItem.
		/// </summary>
		private BaseListItemView _selectedView;

		/// <summary>
		/// Layout resource id from the selected-template attribute, 0 when not set; passed to the
		/// adapter when the selected view is built.
		/// </summary>
		private int _selectedTemplateId;

		private bool _occupyAllWidthSpaceWithSpacer;

		private bool _useFullScreenDialog;

		private bool _useWhiteDropDownArrow;

		private object _selectedItem;

		public ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

		public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
		{
			get => Adapter.ItemTemplateSelector;
			set => Adapter.ItemTemplateSelector = value;
		}

		/// <summary>
		/// The setter compares by reference, so assigning the same instance does nothing and raises
		/// no event. A non-null value rebuilds the selected view and becomes its DataContext.
		/// Assigning null keeps the current view but clears its DataContext.
		/// </summary>
		public object SelectedItem
		{
			get => _selectedItem;
			[UsedImplicitly]
			set
			{
				if (_selectedItem == value)
				{
					return;
				}

				InstanceLog($"Set SelectedItem to {value.ToStringOrNullValue("<NULL>")}");

				_selectedItem = value;
				CreateSelectedViewIfNeeded();

				if (_selectedView != null)
				{
					_selectedView.DataContext = _selectedItem;
				}

				SelectedItemChanged?.Raise();
			}
		}

		/// <summary>
		/// Stored only in the adapter, so the popup rows and the index lookups in OnClick and
		/// SetSelectedItem all read the same collection.
		/// </summary>
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			[UsedImplicitly]
			set
			{
				InstanceLog($"Set ItemsSource to {value.ToStringOrNullValue("<NULL>")}");
				Adapter.ItemsSource = value;
			}
		}

		/// <summary>
		/// Created in SetupPopup during construction and reused for every opening.
		/// </summary>
		protected ListPopupWindow ListPopupWindow;

		[UsedImplicitly]
		public event EventHandler SelectedItemChanged;

		/// <summary>
		/// Constructor used when the control is inflated from XML; it builds its own adapter from
		/// the context.
		/// </summary>
		public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs) : this(context, attrs, new ComboBoxWithMultipleLayoutsAdapter(context))
		{
			_logger.Info("ComboBoxWithMultipleLayouts ctor1");
		}

		protected ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs, ComboBoxWithMultipleLayoutsAdapter adapter) : base(context,
			attrs)
		{
			_logger.Info("ComboBoxWithMultipleLayouts ctor2 started");
			Adapter = adapter;

			// Attributes must be read before inflating, because _occupyAllWidthSpaceWithSpacer
			// picks between the spacer and plain layouts. They must also be read before
			// SetupPopup, which uses the drop-down size, offset and full-screen values.
			ProcessAttributes(context, attrs);

			int layoutId = _occupyAllWidthSpaceWithSpacer ? Resource.Layout.ComboBoxSpace : Resource.Layout.ComboBox;

			LayoutInflater.From(Context).NotNull().Inflate(layoutId, this, true);

			SetupPopup(context, attrs);

			// BottomLine is looked up in the inflated layout, so this has to follow Inflate.
			SetupBottomLine();

			ListPopupWindow.SetAdapter(Adapter);

			_foregroundUIThreadApplicationState = RootResolver.Instance
				.Resolve<IForegroundUIThreadApplicationState>();

			// Subscribed here once per instance and removed in OnDetachedFromWindow.
			_foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;

			_logger.Info("ComboBoxWithMultipleLayouts ctor2 finished");
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; it only logs and sets none of the
		/// fields.
		/// </summary>
		protected ComboBoxWithMultipleLayouts(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			_logger.Info("ComboBoxWithMultipleLayouts ctor3");
		}

		private void OnApplicationStateDeactivated()
		{
			ClosePopupIfShown();
		}

		/// <summary>
		/// Runs on attach: the white tint is applied only when the attribute asks for it, while the
		/// gravity is applied every time.
		/// </summary>
		private void SetupDropDownArrow()
		{
			if (_useWhiteDropDownArrow)
			{
				ImageViewCompat.SetImageTintList(ArrowImageView, ColorStateList.ValueOf(Color.White));
				ArrowImageView.SetNonTransparent(Context);
			}
			ArrowImageView.UpdateGravity(_arrowImageViewGravity);
		}

		private void SetupPopup(Context context, IAttributeSet attrs)
		{
			// Anchored to this control, so the width and offsets below are applied relative to it;
			// modal, so it takes touch and key input while shown.
			ListPopupWindow = new ListPopupWindow(Context, attrs)
			{
				AnchorView = this,
				Modal = true,
				PromptPosition = ListPopupWindow.PositionPromptAbove,
			};

			if (_dropDownWidth.HasValue)
			{
				// The float dimension is truncated toward zero by the cast.
				ListPopupWindow.Width = (int)_dropDownWidth.Value;
			}

			if (_dropDownHorizontalOffset.HasValue)
			{
				ListPopupWindow.HorizontalOffset = (int)_dropDownHorizontalOffset.Value;
			}

			ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

			ListPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.CrossPlatform_DropdownBackground));

			// Runs last, so in full-screen mode it overwrites any width and horizontal offset set
			// from attributes above.
			if (_useFullScreenDialog)
			{
				SetupFullScreenDialog();
			}
		}

		private void SetupBottomLine()
		{
			BottomLine.Visibility = _isUnderlined ? ViewStates.Visible : ViewStates.Gone;
		}

		private void SetupFullScreenDialog()
		{
			// Sizes come from the whole display rather than the anchor. On a 1080×1920 screen the
			// popup is 918×1632, moved up by 960 (half the height) and left by 70 (1080 × 0.065 =
			// 70.2, truncated).
			int height = Resources.System.DisplayMetrics.HeightPixels;
			int width = Resources.System.DisplayMetrics.WidthPixels;

			ListPopupWindow.Width = (int)(width * 0.85);
			ListPopupWindow.Height = (int)(height * 0.85);
			ListPopupWindow.VerticalOffset = (int)(-height * VerticalOffsetCoefficient);
			ListPopupWindow.HorizontalOffset = (int)(-width * HorizontalOffsetCoefficient); //center relatively to ComboBox
		}

		private void ProcessAttributes(Context context, IAttributeSet attrs)
		{
			// The using block disposes the styled attributes once all values are read; each
			// boolean defaults to false and the template id to 0.
			using (var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.CrossPlatform_ComboBox))
			{
				_selectedTemplateId = styledAttributes.GetResourceId(Resource.Styleable.CrossPlatform_ComboBox_cpComboSelectedTemplateId, 0);

				string arrowImageViewGravity = styledAttributes.GetString(Resource.Styleable.CrossPlatform_ComboBox_cpComboArrowGravity);
				_arrowImageViewGravity = GravityFlagsParser.Parse(arrowImageViewGravity);

				_useWhiteDropDownArrow = styledAttributes.GetBoolean(Resource.Styleable.CrossPlatform_ComboBox_cpComboUseWhiteDropDownArrow, false);

				_isUnderlined = styledAttributes.GetBoolean(Resource.Styleable.CrossPlatform_ComboBox_cpComboUnderline, false);

				_dropDownWidth = styledAttributes.GetNullableFloatDimension(Resource.Styleable.CrossPlatform_ComboBox_cpComboDropDownWidth);

				_dropDownHorizontalOffset = styledAttributes.GetNullableFloatDimension(Resource.Styleable.CrossPlatform_ComboBox_cpComboDropDownHorizontalOffset);

				_useFullScreenDialog = styledAttributes.GetBoolean(Resource.Styleable.CrossPlatform_ComboBox_cpComboFullScreenDialog, false);

				_occupyAllWidthSpaceWithSpacer = styledAttributes.GetBoolean(Resource.Styleable.CrossPlatform_ComboBox_cpComboOccupyAllWidthSpaceWithSpacer, false);
			}
		}

		private void ListPopupWindowOnDismiss(object sender, EventArgs e)
		{
			InstanceLog("ListPopupWindowOnDismiss");
			// The handler removes itself, so only the first dismissal after SetupPopup reaches
			// this method.
			ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
		}

		private void InstanceLog(string message)
		{
			// The hash code prefix lets log lines from several combo box instances be told apart.
			_logger.Info($"{GetHashCode()} {message}");
		}

		/// <summary>
		/// Receives the row position that the adapter reads from the popup's ListView for the
		/// tapped row.
		/// </summary>
		private void AdapterOnItemIndexClicked(int itemIndex)
		{
			InstanceLog($"item clicked, index: {itemIndex}");
			SetSelectedItem(itemIndex);
			ClosePopupIfShown();
		}

		private void SetSelectedItem(int position)
		{
			// Walks the collection to the position: index 2 yields the third element. The new item
			// then flows through the SelectedItem setter.
			SelectedItem = ItemsSource.OfType<object>().ElementAt(position);
		}

		protected void ClosePopupIfShown()
		{
			InstanceLog("ClosePopupIfShown");
			// Checking IsShowing first lets deactivation, item clicks and detach all call this
			// without dismissing a closed popup.
			if (!ListPopupWindow.IsShowing)
			{
				return;
			}
			
			InstanceLog("Popup is shown, dismissing");
			ListPopupWindow.Dismiss();
		}

		private void OnClick(object sender, EventArgs e)
		{
			// Taps while disabled or while the popup is already open are ignored, so repeated taps
			// do not reopen it.
			if (!Enabled || ListPopupWindow.IsShowing)
			{
				return;
			}

			InstanceLog("OnClick started");
			
			ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_logger.Info($"ShowPopup");
			ListPopupWindow.Show();
			// The popup's ListView is only available after Show, so the single-choice mode is set
			// afterwards.
			ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

			int selectedPosition = ItemsSource.IndexOf(SelectedItem);

			InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, SelectedItem = {SelectedItem.ToStringOrNullValue("<NULL>")}");

			// Only a non-negative index scrolls the list to the selected row; a negative result,
			// such as for an item not found, leaves the default position.
			if (selectedPosition >= 0)
			{
				ListPopupWindow.SetSelection(selectedPosition);
			}

			InstanceLog("OnClick finished");
		}

		protected override void OnAttachedToWindow()
		{
			// Builds the selected view for an item set before attach, applies the arrow setup and
			// subscribes to row clicks. OnDetachedFromWindow removes that subscription.
			InstanceLog("OnAttachedToWindow started");
			CreateSelectedViewIfNeeded();
			base.OnAttachedToWindow();
			SetupDropDownArrow();
			Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
			InstanceLog("OnAttachedToWindow finished");
		}

		/// <summary>
		/// Does nothing while SelectedItem is null. Otherwise it builds a fresh view through the
		/// adapter, replaces whatever the container held and hooks the tap that opens the popup. A
		/// combo box that has never had a selection therefore does not open.
		/// </summary>
		private void CreateSelectedViewIfNeeded()
		{
			if (SelectedItem == null)
			{
				return;
			}
			
			_selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
			SelectedItemContainer.RemoveAllViews();
			SelectedItemContainer.AddView(_selectedView.Content);
			Click += OnClick;
		}

		protected override void OnDetachedFromWindow()
		{
			// Closes the popup and removes the Click, Deactivated and ItemIndexClicked handlers
			// before base detach, so a detached control no longer reacts to taps, app deactivation
			// or row clicks.
			InstanceLog("OnDetachedFromWindow started");
			ClosePopupIfShown();
			Click -= OnClick;
			_foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
			Adapter.ItemIndexClicked -= AdapterOnItemIndexClicked;
			ListPopupWindow.Dismiss();
			base.OnDetachedFromWindow();
			InstanceLog("OnDetachedFromWindow finished");
		}
	}
}
