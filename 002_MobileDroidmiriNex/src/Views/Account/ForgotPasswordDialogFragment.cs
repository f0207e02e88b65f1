namespace Mobile.Droid.miriNex.Views.Account
{
	using Android.Views;
	using Android.Views.InputMethods;
	using Android.Widget;
	using Controls;
#if !(DEBUG && DETAIL_DEBUG)
	using JetBrains.Annotations;
#endif
	using Extensions;
	using Mobile.Droid.miriNex.Extensions;
	using LocalizedStrings;
	using ViewModels;
	using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
	using global::MvvmCross.Binding.BindingContext;

#if !(DEBUG && DETAIL_DEBUG)
	[UsedImplicitly]
#endif
	public sealed class ForgotPasswordDialogFragment : BaseDialogFragment<IForgotPasswordDialogViewModel>
	{
		protected override bool IsTouchOutsideCancelable { get; } = true;

#if !(DEBUG && DETAIL_DEBUG)
		[UsedImplicitly]
#endif
		public ForgotPasswordDialogFragment() { }

		protected override int LayoutId => Droid.Resource.Layout.forgot_password_dialog;

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IForgotPasswordDialogViewModel>, IForgotPasswordDialogViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindProperty(NameEditTextView, v => v.Text, model => model.Email, global::MvvmCross.Binding.MvxBindingMode.TwoWay)
								.BindText(DescriptionTextView, model => model.Description)
								.BindClickAndEnability(CloseButton, model => model.CancelCommand)
								.BindClickAndEnability(ResetPasswordButton, model => model.SubmitCommand)
								.BindEnabilityFromCommandExecutability(ResetPasswordButton, model => model.SubmitCommand)
								.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);
		}
		protected override void Localize(View view)
		{
			base.Localize(view);

			HeaderTextView.Text = MobileStrings.ForgotPassword;
			NameEditTextView.Hint = MobileStrings.Email;
			CloseButton.Text = MobileStrings.Close;
			ResetPasswordButton.Text = MobileStrings.ResetPassword;
		}
		protected override View CreateView(LayoutInflater inflater, ViewGroup container)
		{
			View view = base.CreateView(inflater, container);

			if (view != null)
			{
				view.SystemUiVisibilityChange += OnSystemUiVisibilityChange;
			}

			return view;

			void OnSystemUiVisibilityChange(object sender, View.SystemUiVisibilityChangeEventArgs e)
			{
				if (DataContext?.InputTextFocused != true)
					return;

				view.SystemUiVisibilityChange -= OnSystemUiVisibilityChange;

				NameEditTextView.EditText.RequestFocus();
				(NameEditTextView.EditText.Context?.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager)?
						.ShowSoftInput(NameEditTextView.EditText, ShowFlags.Implicit);
			}
		}

		private TextView HeaderTextView => FindViewById<TextView>(Droid.Resource.Id.forgotPasswordDialog_header);
		
		private TextView DescriptionTextView => FindViewById<TextView>(Droid.Resource.Id.forgotPasswordDialog_description);

		private DecoratedEditText NameEditTextView => FindViewById<DecoratedEditText>(Droid.Resource.Id.forgotPasswordDialog_emailEditText);

		private Android.Widget.Button CloseButton => FindViewById<Android.Widget.Button>(Droid.Resource.Id.forgotPasswordDialog_closeButton);
		
		private Android.Widget.Button ResetPasswordButton => FindViewById<Android.Widget.Button>(Droid.Resource.Id.forgotPasswordDialog_resetButton);
	}
}
