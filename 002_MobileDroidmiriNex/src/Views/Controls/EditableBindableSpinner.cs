/*
 * Combines an inflated numeric control and an arrow image with a modal popup list of adapter
 * items. Tapping the arrow shows the list and preselects the item whose text matches the integer
 * part of the current value. Picking an item parses its text into Value and closes the list. Value
 * and Error pass through to the numeric control, which is looked up by id on each access.
 * ValueChanged re-raises that control's changes while the view is attached.
 */
using System;
using System.Collections;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Math = System.Math;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.EditableBindableSpinner")]
    public sealed class EditableBindableSpinner : FrameLayout
    {
        private readonly ListPopupWindow _listPopupWindow;

        public EditableBindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflating with attach=true places the children inside this view, so the FindViewById
            // lookups below resolve.
            LayoutInflater.From(Context).Inflate(Resource.Layout.item_editable_bindable_spinner, this, true);

            // The popup is anchored to this whole control. Modal mode makes it take touch focus
            // while shown.
            _listPopupWindow = new ListPopupWindow(Context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = PromptPosition.Above
            };
            _listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context,
                Resource.Drawable.abc_popup_background_mtrl_mult));
            // The same item layout serves both the closed item and the dropdown rows.
            Adapter = new BindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.item_bindable_spinner,
                ItemTemplateId = Resource.Layout.item_bindable_spinner
            };
            _listPopupWindow.SetAdapter(Adapter);
        }

        public BindableSpinnerAdapter Adapter { get; }

        public decimal? Value
        {
            get => NumericControl?.Value;
            [UsedImplicitly]
            set
            {
                if (NumericControl != null)
                    NumericControl.Value = value;
            }
        }

        public string Error
        {
            // Returns an empty string when the control is missing or has no error.
            get => NumericControl?.Error ?? string.Empty;
            [UsedImplicitly]
            set
            {
                if (NumericControl != null)
                    NumericControl.Error = value;
            }
        }
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            [UsedImplicitly]
            set => Adapter.ItemsSource = value;
        }

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        public void SetMaxDigitsAfterDot(int maxDigitsAfterDot)
        {
            if (NumericControl != null)
                NumericControl.MaxDigitsAfterDot = maxDigitsAfterDot;
        }

        private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Parses with the current culture. Item text that is not a number throws
            // FormatException.
            Value = decimal.Parse(Adapter.GetItemText(e.Position));
            _listPopupWindow.Dismiss();
        }

        private void UpdateSelectedValue(decimal? value)
        {
            if (!value.HasValue)
                return;

            // For example, 12.75 floors to 12, which is looked up as "12", and -1.5 floors to -2.
            // An index of -1 means no match, and the selection is left alone.
            var integerPart = Math.Floor(value.Value).ToString(CultureInfo.CurrentCulture);
            int itemIndex = Adapter.GetItemIndex(integerPart);
            if (itemIndex != -1)
                _listPopupWindow.SetSelection(itemIndex);
        }

        private void OnArrowImageViewClick(object sender, EventArgs e)
        {
            // NotNeeded keeps the keyboard from being requested when the popup opens.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();
            // The popup's list view is only available after Show, so the choice mode and
            // preselection are set afterwards.
            if (_listPopupWindow.ListView != null)
                _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

            UpdateSelectedValue(Value);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Handlers attached here are removed in OnDetachedFromWindow.
            NumericControl.HorizontalTextGravity = NumericControl.HorizontalTextAlignment.Start;
            NumericControl.SetInaccurateDigits();
            NumericControl.ValueChanged += OnTextChanged;
            ArrowImageView.Click += OnArrowImageViewClick;
            _listPopupWindow.ItemClick += OnPopupWindowItemClick;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            NumericControl.ValueChanged -= OnTextChanged;
            ArrowImageView.Click -= OnArrowImageViewClick;
            _listPopupWindow.ItemClick -= OnPopupWindowItemClick;
            // The popup is dismissed on detach so it does not stay open after its anchor leaves
            // the window.
            _listPopupWindow.Dismiss();

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Both lookups search the view tree on every access. The results are not cached.
        /// </summary>
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.spinner_arrow_image_view);

        private NumericControl NumericControl => FindViewById<NumericControl>(Resource.Id.spinner_numeric_control);
    }
}
