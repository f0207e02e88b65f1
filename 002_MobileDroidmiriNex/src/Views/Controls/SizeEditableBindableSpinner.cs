/*
 * Combines an editable size field with a dropdown list of preset values. Tapping the label or the
 * arrow opens a modal popup over a bindable adapter, and choosing an entry writes its text into
 * the field and closes the list. Tapping the field area focuses the field and shows the keyboard.
 * While the list is open and HoldItemSourceOnPickerVisible is set, a new ItemsSource is held back
 * and applied when the popup is dismissed. Handlers are wired on attach and removed on detach, and
 * text changes are re-raised except while the text ends with the decimal separator.
 */
using System;
using System.Collections;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.SizeEditableBindableSpinner")]
    public sealed class SizeEditableBindableSpinner : FrameLayout
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SizeEditableBindableSpinner));

        private readonly ListPopupWindow _listPopupWindow;

        private IEnumerable _actualItemSource;
        private bool _allowEdit;
        private bool _detached;

        public SizeEditableBindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The layout must be inflated before InitInputType runs, because the child lookups
            // search the inflated views.
            LayoutInflater.From(context).Inflate(Resource.Layout.cell_control_size_editable_decorated_bindable_spinner, this, true);
            InitInputType(context, attrs);

            _listPopupWindow = new ListPopupWindow(context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };
            _listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.bb_white_popup_window_background));

            // The field's item template and the dropdown item template use the same popup item
            // layout, and Owner points back to this control.
            Adapter = new BindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.cell_control_popup_window_bindable_spinner_item,
                ItemTemplateId = Resource.Layout.cell_control_popup_window_bindable_spinner_item
            };
            _listPopupWindow.SetAdapter(Adapter);
            // Writing the backing field directly leaves EditText.Enabled untouched at
            // construction.
            _allowEdit = true;
        }

        public BindableSpinnerAdapter Adapter { get; }

        public string LabelText
        {
            get => TextLabel.Text;
            set => TextLabel.Text = value;
        }

        public string Text
        {
            [UsedImplicitly] get => EditText.Text;
            set => EditText.Text = value;
        }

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

        public bool AllowEdit
        {
            get => _allowEdit;
            set
            {
                // Turning editing off disables the inner field and also, through the check in
                // TryShowPopup, stops the list from opening.
                _allowEdit = value;
                EditText.Enabled = _allowEdit;
            }
        }

        public IEnumerable ItemsSource
        {
            [UsedImplicitly]
            get => Adapter.ItemsSource;
            set
            {
                // A new value is held only while the popup is showing. The last value assigned
                // wins, and OnPopupWindowDismissEvent applies it.
                if (HoldItemSourceOnPickerVisible && _listPopupWindow.IsShowing)
                {
                    _actualItemSource = value;
                }
                else
                {
                    // Clearing the held source here means a later dismiss cannot overwrite this
                    // newer value.
                    _actualItemSource = null;
                    Adapter.ItemsSource = value;
                }
            }
        }

        public GravityFlags TextHorizontalGravity
        {
            [UsedImplicitly] get => EditText.TextHorizontalGravity;
            set => EditText.TextHorizontalGravity = value;
        }

        /// <summary>
        /// Each of these properties runs FindViewById on every access.
        /// </summary>
        private TextView TextLabel => FindViewById<TextView>(Resource.Id.labelFrameLayout_control_size_editable_bindable_spinner_textView);
        private FrameLayout TextLabelArea => FindViewById<FrameLayout>(Resource.Id.labelFrameLayout_control_size_editable_bindable_spinner);
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrowFrameLayout_control_size_editable_bindable_spinner_imageView);
        private FrameLayout ArrowImageViewArea => FindViewById<FrameLayout>(Resource.Id.arrowFrameLayout_control_size_editable_bindable_spinner);

        private SizeControlDecoratedEditText EditText => FindViewById<SizeControlDecoratedEditText>(Resource.Id.editTextFrameLayout_control_size_editable_bindable_spinner_editText);
        
        private FrameLayout EditTextArea => FindViewById<FrameLayout>(Resource.Id.editTextFrameLayout_control_size_editable_bindable_spinner);

        /// <summary>
        /// This property is write-only from outside. When it is false, ItemsSource always updates
        /// the adapter immediately.
        /// </summary>
        public bool HoldItemSourceOnPickerVisible { private get; set; }

        private void InitInputType(Context context, IAttributeSet attrs)
        {
            // Reads android:inputType from the XML attributes so a layout can choose the inner
            // field's keyboard type, with InputTypes.Null passed as the default.
            int[] customAttributes =
            {
                global::Android.Resource.Attribute.InputType
            };
            // The using block disposes the typed array once the value has been read.
            using (AndroidContextExtensions.DisposableTypedArray disposableTypedArray = context.ObtainUnsortedStyledAttributes(attrs, customAttributes))
            {
                EditText.EditText.InputType = disposableTypedArray.Array.GetEnum(0, InputTypes.Null);
                EditText.InitTextDirection();
            }
        }

        /// <summary>
        /// Reapplies black text and the edit-text background selector to the inner field so it no
        /// longer looks disabled.
        /// </summary>
        public void TurnOffDisabledState()
        {
            EditText internalEditText = EditText.EditText;
            internalEditText.SetTextColor(global::Android.Resource.Color.Black.ColorFromResourceId());
            internalEditText.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.shape_control_biding_size_fixer_edit_text_background_selector);
        }

        public void SetFilters(IInputFilter[] filters)
        {
            EditText.EditText.SetFilters(filters);
        }

        private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Copies the chosen entry's text into the field, which raises TextChanged through
            // OnTextChanged unless the text ends with the decimal separator.
            Text = Adapter.GetItemText(e.Position);
            _listPopupWindow.Dismiss();
        }

        private void UpdateSelectedValue(string value)
        {
            // When GetItemIndex returns -1, no row is preselected.
            int itemIndex = Adapter.GetItemIndex(value);
            if (itemIndex != -1)
            {
                _listPopupWindow.SetSelection(itemIndex);
            }
        }

        private void TryShowPopup(object sender, EventArgs e)
        {
            if (!AllowEdit)
            {
                return;
            }

            // These guards log a warning and return without showing anything when the popup is
            // missing or the control is already detached.
            if (_listPopupWindow == null)
            {
                _logger.Warn("CTXM-9047. _listPopupWindow is null");
                return;
            }

            if (_detached)
            {
                _logger.Warn("CTXM-9047. Try show popup after detached.");
                return;
            }

            // The list needs no text input, so the popup is told it needs no input method.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();

            // ListView is available only after Show, so the choice mode and the selected row are
            // set afterwards.
            _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

            UpdateSelectedValue(Text);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The flag is reset on reattach so the popup can open again.
            _detached = false;

            EditTextArea.Click += SetFocusAndShowKeyboard;
            EditText.TextChanged += OnTextChanged;
            TextLabelArea.Click += TryShowPopup;
            TextLabel.Click += TryShowPopup;
            ArrowImageViewArea.Click += TryShowPopup;
            ArrowImageView.Click += TryShowPopup;
            _listPopupWindow.ItemClick += OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent += OnPopupWindowDismissEvent;
        }

        private void SetFocusAndShowKeyboard(object sender, EventArgs e)
        {
            EditText.SetFocusAndShowKeyboard();
        }

        private void OnPopupWindowDismissEvent(object sender, EventArgs e)
        {
            // Applies the held source once the list has closed; the setter then writes straight to
            // the adapter, because IsShowing is false, and clears the held source.
            if (!_listPopupWindow.IsShowing && _actualItemSource != null)
            {
                ItemsSource = _actualItemSource;
            }
        }

        [UsedImplicitly] public event EventHandler TextChanged;

        private void OnTextChanged(object sender, EventArgs e)
        {
            // A value such as "12." is still being typed, so subscribers are not notified until
            // another digit follows. The separator comes from DefaultThreadCurrentUICulture.
            if (EditText.Text.EndsWith(CultureInfo.DefaultThreadCurrentUICulture.NumberFormat.NumberDecimalSeparator))
            {
                return;
            }

            TextChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            _detached = true;
            EditTextArea.Click -= SetFocusAndShowKeyboard;
            EditText.TextChanged -= OnTextChanged;
            TextLabelArea.Click -= TryShowPopup;
            TextLabel.Click -= TryShowPopup;
            ArrowImageViewArea.Click -= TryShowPopup;
            ArrowImageView.Click -= TryShowPopup;
            _listPopupWindow.ItemClick -= OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent -= OnPopupWindowDismissEvent;
            // Closes any open popup. Its dismiss handler was unsubscribed just above, so a held
            // ItemsSource is not applied here.
            _listPopupWindow.Dismiss();
            base.OnDetachedFromWindow();
        }
    }
}
