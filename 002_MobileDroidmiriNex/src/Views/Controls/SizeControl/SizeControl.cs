/*
 * Quantity input that inflates its layout, finds the size spinner inside it and ties the spinner
 * to the view model's size values. The spinner is found by a depth-first search through the
 * inflated views on first use, and then cached. OnLayoutReady applies the text alignment and error
 * visibility from two overridable properties. Prebind fills the spinner's text and preset list
 * directly from the view model. CreateBindings then binds the text through the decimal converter,
 * the preset list, and the error message one way.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
	/// <summary>
	/// Quantity input of the order screens: an editable spinner holding the size as text, with the
	/// preset sizes to pick from, the units as its label and the size's error under it.
	/// </summary>
	[Register("mirinex.SizeControl")]
	public class SizeControl : BindableView<SizeControl, ISizeViewModel>
	{
		private ILtrControlsGravityService _gravityService;

		public SizeControl(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.controls_size;

		private SizeEditableBindableSpinner _editableBindableSpinner;

		/// <summary>
		/// The spinner of the inflated layout, found by its type.
		/// </summary>
		protected SizeEditableBindableSpinner EditableBindableSpinner => _editableBindableSpinner ??= FindSpinner(this);

		/// <summary>
		/// Resolved from the root container on first use and kept in the field.
		/// </summary>
		protected ILtrControlsGravityService GravityService => _gravityService ??= RootResolver.Instance.Resolve<ILtrControlsGravityService>();

		/// <summary>
		/// Subclasses override this and IsErrorMessageHidden to change the alignment or hide the
		/// error line; OnLayoutReady reads both once.
		/// </summary>
		protected virtual GravityFlags TextHorizontalGravity => GravityService.GravityStart;

		protected virtual bool IsErrorMessageHidden => false;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			EditableBindableSpinner.TextHorizontalGravity = TextHorizontalGravity;
			EditableBindableSpinner.ErrorEnabled = !IsErrorMessageHidden;
		}

		public override BindMode Prebind(ISizeViewModel viewModel)
		{
			base.Prebind(viewModel);
			// Sets the text and presets directly, so that they are in place before any binding has
			// run.
			EditableBindableSpinner.Text = DecimalToStringConverter.ConvertStatic(viewModel.SizeValuesViewModel.Value);
			EditableBindableSpinner.ItemsSource = viewModel.SizeValuesViewModel.PredefinedValues.Value;
			return BindMode.Any;
		}

		private static SizeEditableBindableSpinner FindSpinner(ViewGroup viewGroup)
		{
			for (var i = 0; i < viewGroup.ChildCount; i++)
			{
				var child = viewGroup.GetChildAt(i);
				// A spinner that is a direct child is returned before nested groups are searched,
				// so the first spinner in child order wins. The result is null if the tree holds
				// none.
				var spinner = child as SizeEditableBindableSpinner ?? (child is ViewGroup group ? FindSpinner(group) : null);
				if (spinner != null)
				{
					return spinner;
				}
			}

			return null;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControl, ISizeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet
				.BindProperty(EditableBindableSpinner, v => v.Text, vm => vm.SizeValuesViewModel.Value, DecimalToStringConverter.Instance)
				.BindProperty(EditableBindableSpinner, v => v.ItemsSource, vm => vm.SizeValuesViewModel.PredefinedValues.Value);
			// The error is read by indexing Errors with the name of the Value property, so only
			// errors stored under that key are shown; data flows from the view model to the
			// spinner only.
			bindingSet.Bind(EditableBindableSpinner).For("Error").To<string>(vm => vm.SizeValuesViewModel.Errors[nameof(ISizeValuesViewModel.Value)]).OneWay();
		}
	}
}
