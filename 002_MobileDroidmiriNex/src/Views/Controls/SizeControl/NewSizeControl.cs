/*
 * A quantity input that pairs a decimal text field with a drop-down list of preset values; picking
 * a row copies that row's text into the field. Prebind copies the view model's values once, and
 * CreateBindings keeps the same four values updated afterwards. Handlers are attached when the
 * view is attached to a window and removed when it is detached, and the _detached flag stops the
 * popup from opening in between. While the popup is open, a new items source is held in
 * _actualItemSource and applied when the popup closes. TextChanged is re-raised to listeners
 * except while the text ends with the decimal separator.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq.Expressions;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Common.Domain.Application;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
	[Register("mirinex.NewSizeControl")]
	public class NewSizeControl : BindableView<NewSizeControl, ISizeViewModel>
	{
		/// <summary>
		/// Passed to InputFilterLengthFilter, which counts characters, so the decimal separator
		/// uses up one of these 14 places.
		/// </summary>
		private const int MaxTotalDigitsConstraint = 14;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SizeEditableBindableSpinner");
		private readonly BindableSpinnerAdapter _adapter;
		private readonly ListPopupWindow _listPopupWindow;
		/// <summary>
		/// An items source that arrived while the popup was showing; null means nothing is waiting
		/// to be applied.
		/// </summary>
		private IEnumerable _actualItemSource;
		/// <summary>
		/// Starts true, so the field is editable and the arrow opens the popup until a binding sets
		/// it to false.
		/// </summary>
		private bool _allowEdit = true;
		private bool _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
		/// <summary>
		/// Set on detach and cleared on attach; TryShowPopup checks it so the popup is not shown
		/// for a control that is out of the window.
		/// </summary>
		private bool _detached;
		private ILtrControlsGravityService _ltrControlsGravityService;

		public NewSizeControl(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
			// Both the closed item and the drop-down rows use the same template, and Owner lets
			// the adapter copy this control's Enabled state onto each row view.
			_adapter = new BindableSpinnerAdapter(context)
			           {
				           Owner = this,
				           DropDownItemTemplateId = Resource.Layout.cl_size_control_item,
				           ItemTemplateId = Resource.Layout.cl_size_control_item
			           };

			_listPopupWindow = new ListPopupWindow(context, attributeSet)
			                   {
				                   AnchorView = this,
				                   Modal = true,
				                   PromptPosition = ListPopupWindow.PositionPromptAbove
			                   };

			_listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.md_bg_white));
			// Clicked-row text and the index used to highlight the current value are both read
			// from this same adapter, so they use the same text rules.
			_listPopupWindow.SetAdapter(_adapter);
		}

		protected override int LayoutId => Resource.Layout.cl_size_control;

		[UsedImplicitly]
		public string Error
		{
			get => EditText.Error;
			set => EditText.Error = value;
		}

		[UsedImplicitly]
		public bool ErrorEnabled
		{
			get => EditText.ErrorEnabled;
			set => EditText.ErrorEnabled = value;
		}

		[UsedImplicitly]
		public bool AllowEdit
		{
			get { return _allowEdit; }
			// Also enables or disables the inner field, and TryShowPopup reads this flag, so false
			// blocks typing and the popup together.
			set
			{
				_allowEdit = value;
				EditText.Enabled = _allowEdit;
			}
		}

		[UsedImplicitly]
		public IEnumerable ItemsSource
		{
			get => _adapter.ItemsSource;
			// Data is not swapped under an open list: the value is held back and
			// OnPopupWindowDismissEvent applies it later. When the popup is closed, any held value
			// is cleared first so an older one cannot overwrite this one later. A null value set
			// while the popup is open leaves nothing waiting, so the adapter keeps its current
			// list.
			set
			{
				if (_listPopupWindow.IsShowing)
				{
					_actualItemSource = value;
					return;
				}

				_actualItemSource = null;
				_adapter.ItemsSource = value;
			}
		}

		private ILtrControlsGravityService GravityService
		{
			// Resolved from RootResolver on first use and then cached for later calls.
			get
			{
				if (_ltrControlsGravityService == null)
				{
					_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>();
				}

				return _ltrControlsGravityService;
			}
		}

		[UsedImplicitly]
		public bool BlurTextItemsInsideEditableBindableSpinnerIfDisabled
		{
			get { return _blurTextItemsInsideEditableBindableSpinnerIfDisabled; }
			// True gives rows whose text comes from DisplayValue through ToStringConverter and
			// whose look follows IsDisabled; false gives plain DisplayValue text. Both Prebind and
			// the binding set it to the inverse of IsLimitedRiskAccount.
			set
			{
				_blurTextItemsInsideEditableBindableSpinnerIfDisabled = value;

				if (_blurTextItemsInsideEditableBindableSpinnerIfDisabled)
				{
					_adapter.SetColoredTextItemView<SizeControlItem, decimal>(item => item.DisplayValue,
					                                                          item => item.IsDisabled,
					                                                          ToStringConverter<decimal>.Instance);
				}
				else
				{
					_adapter.SetPlainTextItemView<SizeControlItem>(item => item.DisplayValue);
				}
			}
		}

		public override InflatePriority InflatePriority => InflatePriority.MEDIUM;

		[UsedImplicitly] public event EventHandler TextChanged;

		/// <summary>
		/// Runs once the layout is inflated, so the inner field exists before its input type,
		/// gravity, filters and colours are set.
		/// </summary>
		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			EditText.EditText.InputType = InputTypes.NumberFlagDecimal;
			EditText.TextHorizontalGravity = GravityService.GravityStart;

			TextInputLayoutExtensions.InitTextDirection(EditText);

			// Both filters run on each edit; the second caps the whole text at
			// MaxTotalDigitsConstraint characters.
			EditText.EditText.SetFilters(new IInputFilter[]
			                             {
				                             new DecimalInputFilter(27),
				                             new InputFilterLengthFilter(MaxTotalDigitsConstraint)
			                             });

			TurnOffDisabledState();
		}

		/// <summary>
		/// Each subscription here has a matching removal in OnLayoutDetachedFromWindow; if the two
		/// lists drift apart, handlers fire twice or stay on a detached view.
		/// </summary>
		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();

			_detached = false;

			EditTextArea.Click += SetFocusAndShowKeyboard;
			EditText.TextChanged += OnTextChanged;

			// The arrow icon and the frame around it both open the popup, so a tap on either one
			// works.
			ArrowClickArea.Click += TryShowPopup;
			ArrowImageView.Click += TryShowPopup;

			_listPopupWindow.ItemClick += OnPopupWindowItemClick;
			_listPopupWindow.DismissEvent += OnPopupWindowDismissEvent;
		}

		/// <summary>
		/// The dismiss handler is removed before Dismiss is called, so a held items source is not
		/// applied here; it stays in _actualItemSource until the next set or the next dismiss after
		/// reattaching.
		/// </summary>
		protected override void OnLayoutDetachedFromWindow()
		{
			_detached = true;

			EditTextArea.Click -= SetFocusAndShowKeyboard;
			EditText.TextChanged -= OnTextChanged;

			ArrowClickArea.Click -= TryShowPopup;
			ArrowImageView.Click -= TryShowPopup;

			_listPopupWindow.ItemClick -= OnPopupWindowItemClick;
			_listPopupWindow.DismissEvent -= OnPopupWindowDismissEvent;

			_listPopupWindow.Dismiss();

			base.OnLayoutDetachedFromWindow();
		}

		/// <summary>
		/// Fills the control at once, before bindings exist. ItemsSource is set through the
		/// property, so the popup-open hold still applies. Here the units label gets the raw label,
		/// and the binding then shows it with parentheses.
		/// </summary>
		public override BindMode Prebind(ISizeViewModel viewModel)
		{
			base.Prebind(viewModel);

			EditText.Text = DecimalToStringConverter.ConvertStatic(viewModel.SizeValuesViewModel.Value);
			ItemsSource = viewModel.SizeValuesViewModel.PredefinedValues.Value;

			UnitsLabel.Text = viewModel.SizeValuesViewModel.Label;

			BlurTextItemsInsideEditableBindableSpinnerIfDisabled = !viewModel.IsLimitedRiskAccount;

			return BindMode.ONLY_GLOBAL;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<NewSizeControl, ISizeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Keeps the Prebind values live; the units label is formatted with "({0})", so a label
			// "lots" is shown as "(lots)".
			bindingSet
				.BindProperty(EditText, v => v.Text, vm => vm.SizeValuesViewModel.Value, DecimalToStringConverter.Instance)
				.BindProperty(this, v => v.ItemsSource, vm => vm.SizeValuesViewModel.PredefinedValues.Value)
				.BindProperty(this, v => v.BlurTextItemsInsideEditableBindableSpinnerIfDisabled, vm => vm.IsLimitedRiskAccount,
				              InvertedBooleanConverter.Instance)
				.BindText(UnitsLabel, vm => vm.SizeValuesViewModel.Label, StringFormatConverter.Instance, "({0})");
		}

		protected override void Localize()
		{
			base.Localize();

			CaptionLabel.Text = MobileStrings.Quantity;
		}

		/// <summary>
		/// Sets black text and the white selectable background on the inner field.
		/// </summary>
		private void TurnOffDisabledState()
		{
			var editText = EditText.EditText;

			editText.SetTextColor(ColorExtensions.ColorFromResourceId(Android.Resource.Color.Black));
			editText.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.md_selectable_edit_text_white);
		}

		/// <summary>
		/// Writes the clicked row's text into the field, then closes the popup, which runs
		/// OnPopupWindowDismissEvent and applies any held items source.
		/// </summary>
		private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			EditText.Text = _adapter.GetItemText(e.Position);
			_listPopupWindow.Dismiss();
		}

		/// <summary>
		/// Highlights the row whose text exactly equals the field text; for example "1.5" does not
		/// match a row "1.50". On no match, or with no items, the adapter returns -1 and the
		/// selection is left unchanged.
		/// </summary>
		private void UpdateSelectedValue(string value)
		{
			var itemIndex = _adapter.GetItemIndex(value);

			if (itemIndex != -1)
			{
				_listPopupWindow.SetSelection(itemIndex);
			}
		}

		/// <summary>
		/// Show must run before ListView is used, because the list is set up when the popup is
		/// shown; single choice is set before UpdateSelectedValue so the matching row can be
		/// marked. NotNeeded means the popup does not take keyboard input.
		/// </summary>
		private void TryShowPopup(object sender, EventArgs e)
		{
			if (!AllowEdit)
			{
				return;
			}

			if (_detached)
			{
				_logger.Warn("CTXM-9047. Try show popup after detached.");
				return;
			}

			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_listPopupWindow.Show();
			_listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

			UpdateSelectedValue(EditText.Text);
		}

		private void SetFocusAndShowKeyboard(object sender, EventArgs e)
		{
			EditText.SetFocusAndShowKeyboard();
		}

		private void OnPopupWindowDismissEvent(object sender, EventArgs e)
		{
			// Applies a source held back while the popup was open; the setter clears
			// _actualItemSource once it is applied, so it is not applied again later.
			if (!_listPopupWindow.IsShowing && _actualItemSource != null)
			{
				ItemsSource = _actualItemSource;
			}
		}

		/// <summary>
		/// Uses the separator from CultureInfo.DefaultThreadCurrentUICulture. With "." as the
		/// separator, typing "12.5" notifies for "12" and "12.5" but not for "12.", which is not
		/// yet a complete number.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			if (EditText.Text.EndsWith(System.Globalization.CultureInfo.DefaultThreadCurrentUICulture.NumberFormat
			                                 .NumberDecimalSeparator))
			{
				return;
			}

			TextChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Each of these properties runs FindViewById on every access instead of caching the view;
		/// the ids must exist in cl_size_control.
		/// </summary>
		private TextView CaptionLabel => FindViewById<TextView>(Resource.Id.CaptionLabel);
		private TextView UnitsLabel => FindViewById<TextView>(Resource.Id.UnitsLabel);
		private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.ArrowImageView);
		private FrameLayout ArrowClickArea => FindViewById<FrameLayout>(Resource.Id.ArrowClickArea);
		private SizeControlDecoratedEditText EditText => FindViewById<SizeControlDecoratedEditText>(Resource.Id.EditText);
		private View EditTextArea => FindViewById<View>(Resource.Id.EditTextClickArea);
	}
}
