/*
 * Fills one recycler row for a trading account from an ITradingAccountViewModel: title, subtitle,
 * an editable account name with its validation error, a hide/show toggle, share, decline and
 * revoke buttons, a swap-free marker and the broker logo. CreateBindings connects the row's
 * controls to view model properties and commands. When the user finishes editing the name, by
 * pressing Done or by moving focus away, the row raises AccountNameEditCompleted, and that event
 * is bound to UpdateAccountNameCommand. The editor handlers are added when the row attaches to the
 * window and removed when it detaches, so they are live only while the row is on screen.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Validation;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
	public sealed class TradingAccountViewHolder : BaseRecyclerViewHolder<ITradingAccountViewModel>
	{
		public TradingAccountViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{

		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITradingAccountViewModel>, ITradingAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The name field's error text is bound to the "AccountName" entry of Errors.
			// ErrorEnabled is bound to that same entry through a converter, so a null or empty
			// error turns the error state off and any other text turns it on. The toggle button's
			// caption follows IsHidden: true shows ShowAccount and false shows HideAccount, so
			// Localize does not set this button's text.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(SubtitleTextView, vm => vm.Subtitle)
				.BindText(AccountNameAppCompatEditText, vm => vm.AccountName)

				.BindProperty(AccountNameTextInputLayout, v => v.Error, vm => vm.Errors["AccountName"], MvxBindingMode.OneWay)
				.BindProperty(AccountNameTextInputLayout, v => v.ErrorEnabled, vm => vm.Errors["AccountName"]!, Converters.NullOrEmptyStringToFalseOtherwiseToTrueConverter.Instance, null, MvxBindingMode.OneWay)
				.BindProperty(this, nameof(AccountNameEditCompleted), vm => vm.UpdateAccountNameCommand)
				.BindVisibility(AccountNameTextInputLayout, vm => vm.IsAccountNameCanBeChanged)
				.BindVisibility(HiddenDescriptionTextView, vm => vm.IsHidden)
				.BindClickAndEnability(ToggleIsHiddenButton, vm => vm.ToggleIsHiddenCommand)
				.BindText(ToggleIsHiddenButton, vm => vm.IsHidden, isHidden => isHidden ? MobileStrings.ShowAccount : MobileStrings.HideAccount)
				.BindClickAndEnability(ShareAccountButton, vm => vm.ShareAccountCommand)
				.BindClickAndEnability(DeclineAccessButton, vm => vm.DeclineAccountCommand)
				.BindClickAndEnability(RevokeAccessButton, vm => vm.RevokeAccountCommand)
				.BindVisibility(SwapFreeImageView, vm => vm.IsSwapFree)
				.BindVisibility(ToggleIsHiddenButton, vm => vm.IsHiddenButtonVisible)
				.BindVisibility(ShareAccountButton, vm => vm.IsShareAccountButtonVisible)
				.BindVisibility(DeclineAccessButton, vm => vm.IsDeclineAccessButtonVisible)
				.BindVisibility(RevokeAccessButton, vm => vm.IsRevokeAccessButtonVisible);

			// The broker logo view gets its own view model as its data context, and its visibility
			// follows that child model's IsVisible.
			bindingSet
				.BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
				.BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
		}

		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// These handlers are added each time the row attaches. OnDetachedFromWindow removes
			// them, so a row that attaches again does not end up with doubled handlers.
			AccountNameAppCompatEditText.FocusChange += OnAccountNameAppCompatEditTextFocusChange;
			AccountNameAppCompatEditText.EditorAction += OnAccountNameAppCompatEditTextEditorAction;
		}

		/// <summary>
		/// Only the Done IME action counts as finishing the edit. Every other editor action is
		/// ignored.
		/// </summary>
		private void OnAccountNameAppCompatEditTextEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			if (e.ActionId == ImeAction.Done)
			{
				OnAccountNameEditCompleted();
			}
		}

		/// <summary>
		/// Gaining focus does nothing. Only losing focus counts as the end of the edit.
		/// </summary>
		private void OnAccountNameAppCompatEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
		{
			if (e.HasFocus)
			{
				return;
			}

			OnAccountNameEditCompleted();
		}

		/// <summary>
		/// CreateBindings binds this event, by name, to UpdateAccountNameCommand. Raising it is how
		/// a finished name edit reaches the view model.
		/// </summary>
		public event EventHandler AccountNameEditCompleted;

		/// <summary>
		/// The handlers are removed before the base detach runs, which mirrors the order used in
		/// OnAttachedToWindow.
		/// </summary>
		public override void OnDetachedFromWindow()
		{
			AccountNameAppCompatEditText.FocusChange -= OnAccountNameAppCompatEditTextFocusChange;
			AccountNameAppCompatEditText.EditorAction -= OnAccountNameAppCompatEditTextEditorAction;

			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// This sets fixed, localized texts that have no binding. The toggle button's caption is
		/// left out because its binding sets it from IsHidden.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);

			AccountNameTextInputLayout.HelperText = MobileStrings.SetCustomNameForYourAccount;
			AccountNameTextInputLayout.Hint = MobileStrings.AccountName;
			HiddenDescriptionTextView.Text = MobileStrings.YouChoseToHideThisAccountFromYourAccountsList;
			ShareAccountButton.Text = MobileStrings.ShareAccount;
			DeclineAccessButton.Text = MobileStrings.DeclineAccess;
			RevokeAccessButton.Text = MobileStrings.RevokeAccess;
		}

		private void OnAccountNameEditCompleted()
		{
			AccountNameEditCompleted?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Each of these properties looks up its view by resource id on every access rather than
		/// caching the result.
		/// </summary>
		private BrokerLogoView BrokerLogoView => FindViewById<BrokerLogoView>(Resource.Id.BrokerLogoView);

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

		private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.SubtitleTextView);

		private TextView HiddenDescriptionTextView => FindViewById<TextView>(Resource.Id.HiddenDescriptionTextView);

		private TextInputLayout AccountNameTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.AccountNameTextInputLayout);

		private AppCompatEditText AccountNameAppCompatEditText => FindViewById<AppCompatEditText>(Resource.Id.AccountNameAppCompatEditText);

		private Button ToggleIsHiddenButton => FindViewById<Button>(Resource.Id.ToggleIsHiddenButton);

		private Button ShareAccountButton => FindViewById<Button>(Resource.Id.ShareAccountButton);

		private Button RevokeAccessButton => FindViewById<Button>(Resource.Id.RevokeAccessButton);

		private Button DeclineAccessButton => FindViewById<Button>(Resource.Id.DeclineAccessButton);

		private AppCompatImageView SwapFreeImageView => FindViewById<AppCompatImageView>(Resource.Id.SwapFreeImageView);
	}
}
