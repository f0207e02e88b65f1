/*
 * Recycler row holder that shows a boolean profile property as a Yes/No radio pair. Yes is bound
 * two-way to Value, and No is bound two-way to Value through an inverting converter, so picking
 * either button writes a boolean back to the model. The holder also binds the title, the
 * validation error for Value and the enabled state of both buttons. Localize sets the button
 * captions.
 */
using System.Linq.Expressions;
using Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Validation;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.BindingContext;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class ProfileBooleanPropertyRadioGroupViewHolder : BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>
	{
		public ProfileBooleanPropertyRadioGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		/// <summary>
		/// Each access looks the view up again through FindViewById; it is not cached.
		/// </summary>
		private RadioButton YesRadioButton => FindViewById<RadioButton>(Resource.Id.YesRadioButton);

		private RadioButton NoRadioButton => FindViewById<RadioButton>(Resource.Id.NoRadioButton);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>, IKycProfileBooleanPropertyViewModel> bindingSet)
		{
			var titleTextView = view.FindViewById<TextView>(Resource.Id.SwitchTitleTextView);
			var valueErrorTextView = view.FindViewById<TextView>(Resource.Id.ValueErrorTextView);

			bindingSet
				.BindText(titleTextView, model => model.Title)
				.BindChecked(YesRadioButton, model => model.Value, MvxBindingMode.TwoWay)
				.BindChecked(NoRadioButton, model => model.Value, MvxBindingMode.TwoWay, InvertedBooleanConverter.Instance)
				.BindText(valueErrorTextView, model => model.Errors["Value"])
				.BindVisibility(valueErrorTextView, model => model.Errors["Value"], NullOrEmptyStringToInvisibleOtherwiseVisibleConverter.Instance)
				.BindEnability(YesRadioButton, model => model.IsEnabled)
				.BindEnability(NoRadioButton, model => model.IsEnabled);

			base.CreateBindings(view, bindingSet);
		}

		protected override void Localize(View view)
		{
			// Captions come from localized strings in code and not from the layout.
			YesRadioButton.Text = MobileStrings.Yes;
			NoRadioButton.Text = MobileStrings.No;
		}
	}
}
