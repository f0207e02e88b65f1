/*
 * Shows a dropdown as a Material text field: an AutoCompleteTextView inside a TextInputLayout with
 * keyboard input turned off, filled by a MaterialBindableSpinnerAdapter that uses one item layout
 * for both the field and the dropdown. Text written to the field is first checked by the adapter,
 * which may swap a raw value for its display text, before TextChanged reaches listeners.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.MaterialSpinner")]
	public sealed class MaterialSpinner : FrameLayout
	{
		public MaterialSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			LayoutInflater.From(context).Inflate(Resource.Layout.MaterialSpinnerLayout, this, true);

			// InputTypes.Null gives no keyboard editing, so text comes from the dropdown or the
			// Text setter.
			EditText.InputType = InputTypes.Null;
			EditText.Adapter = new MaterialBindableSpinnerAdapter(context)
			{
				Owner = this,
				DropDownItemTemplateId = Resource.Layout.MaterialSpinnerItemLayout,
				ItemTemplateId = Resource.Layout.MaterialSpinnerItemLayout
			};
		}

		public MaterialBindableSpinnerAdapter Adapter => (MaterialBindableSpinnerAdapter) EditText.Adapter;

		public string Text
		{
			get => EditText.Text;
			[UsedImplicitlyAttribute]
			set => EditText.Text = value;
		}

		public string Hint
		{
			get => TextInputLayout.Hint;
			set => TextInputLayout.Hint = value;
		}

		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;

			[UsedImplicitlyAttribute]
			set => Adapter.ItemsSource = value;
		}

		[UsedImplicitlyAttribute]
		public event EventHandler TextChanged;

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			EditText.TextChanged += OnTextChanged;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// When the text is an item's raw value it is replaced by that item's display text and
			// the event is not raised for the raw text; the write itself re-enters this handler
			// with the display text.
			if (Adapter.IsRawValue(EditText.Text, out var index))
			{
				var itemText = Adapter.GetItemText(index);
				if (EditText.Text != itemText)
				{
					EditText.Text = itemText;
					return;
				}
			}

			TextChanged?.Invoke(this, e);
		}

		protected override void OnDetachedFromWindow()
		{
			EditText.TextChanged -= OnTextChanged;
			base.OnDetachedFromWindow();
		}

		private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.DecoratedTextField);
		private AutoCompleteTextView EditText => FindViewById<AutoCompleteTextView>(Resource.Id.TextInput);
	}
}
