/*
 * Dialog offered when a watchlist is read-only, asking for a name for a new copy. The name box is
 * bound two-way to the view model's Name, the description is shown read-only, and Cancel and OK
 * run CancelCommand and SubmitCommand. The bindings control whether each button can be pressed. A
 * touch outside the dialog is routed to CancelCommand as well, so it takes the same path as the
 * Cancel button.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public sealed class DuplicatePopularMarketWatchlistDialogFragment : BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>
	{
		#region Overridden

		protected override int LayoutId => Resource.Layout.dialog_duplicate_popular_market_watchlist;

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Two-way binding, so each edit reaches Name before SubmitCommand reads it, and the
			// view model can also prefill the box.
			bindingSet.BindProperty(NameEditTextView, target => target.Text, model => model.Name, MvxBindingMode.TwoWay);
			bindingSet.BindText(DescriptionTextView, model => model.Description);
			bindingSet.BindClickAndEnability(CancelButton, model => model.CancelCommand);
			bindingSet.BindClickAndEnability(OkButton, model => model.SubmitCommand);

			// Binds the dialog's TouchedOutside member to CancelCommand, so dismissing by an
			// outside tap runs the same cancel logic as the button.
			bindingSet.Bind(this).For(nameof(TouchedOutside)).To(vm => vm.CancelCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			HeaderTextView.Text = MobileStrings.DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly;
			NameEditTextView.Hint = MobileStrings.DuplicatePopularMarketWatchlistDialogView_NewWatchlistName;

			CancelButton.Text = MobileStrings.Cancel;
			OkButton.Text = MobileStrings.OK;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True makes touches outside the dialog count as a cancel, which is what feeds the
		/// TouchedOutside binding.
		/// </summary>
		protected override bool IsTouchOutsideCancelable
		{
			get;
		} = true;

		#endregion

		#region Controls

		/// <summary>
		/// Each control property calls FindViewById on every access, so it only returns a view
		/// after the layout has been inflated.
		/// </summary>
		private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.headerText);
		private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionText);
		private DecoratedEditText NameEditTextView => FindViewById<DecoratedEditText>(Resource.Id.nameEditText);
		private Button CancelButton => FindViewById<Button>(Resource.Id.cancelButton);
		private Button OkButton => FindViewById<Button>(Resource.Id.okButton);

		#endregion
	}
}
