/*
 * Builds a collapsible "advanced settings" panel for account creation, bound to an
 * IAdvancedAccountSettingsViewModel. CreateBindings links each widget to the view model. The view
 * model's IsExpanded flag opens and closes the panel body and swaps the header arrow, and tapping
 * the header runs the command that toggles it. OnLayoutReady sets how the two combo boxes render
 * their items as text. Localize fills in the fixed labels, which are not bound.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.CreateAccount;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using TApp = Android.App.Application;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Account
{
	/// <summary>
	/// Register gives the class this Java-side name, which Android layout XML and the runtime use
	/// to refer to it.
	/// </summary>
	[Register("ctrader.AdvancedAccountSettingsView")]
	public class AdvancedAccountSettingsView : 
		BindableConstraintView<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel>
	{
		/// <summary>
		/// The layout resource this view inflates; every FindViewById property below searches
		/// inside it.
		/// </summary>
		protected override int LayoutId => Resource.Layout.content_advanced_account_settings_group;

		public AdvancedAccountSettingsView(Context context, [CanBeNull] IAttributeSet attributeSet) 
            : base(context, attributeSet)
		{ }

        /// <summary>
        /// These properties call FindViewById on every access and cache nothing, so each id must
        /// exist in the layout or the property yields null.
        /// </summary>
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrowImageView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.accountTypeTitleTextView);

        private ComboBox AccountTypeComboBox => FindViewById<ComboBox>(Resource.Id.accountTypeComboBox);

        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.leverageTitleTextView);

        private ComboBox LeverageComboBox => FindViewById<ComboBox>(Resource.Id.leverageComboBox);

        private CheckBox SwapFreeCheckbox => FindViewById<CheckBox>(Resource.Id.swapFreCheckbox);

        private LinearLayout CollapsibleGroup => FindViewById<LinearLayout>(Resource.Id.collapsibleGroup);

        private FrameLayout TitleGroup => FindViewById<FrameLayout>(Resource.Id.titleGroup);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The account-type label and its combo box share one flag, so they always appear or
            // hide together.
            bindingSet.BindVisibility(AccountTypeTitleTextView, vm => vm.IsAccountArrangementTypeVisible);
            bindingSet.BindVisibility(AccountTypeComboBox, vm => vm.IsAccountArrangementTypeVisible);
            // Checked state and visibility come from different view model members, so when
            // IsSwapFreeEnabled is false the box is hidden rather than shown disabled.
            bindingSet.BindChecked(SwapFreeCheckbox, vm => vm.IsSwapFree);
            bindingSet.BindVisibility(SwapFreeCheckbox, vm => vm.IsSwapFreeEnabled);

            // The whole title group is the tap target for the header, and ToggleIsExpandedCommand
            // flips IsExpanded.
            bindingSet.BindClickAndEnability(TitleGroup, vm => vm.ToggleIsExpandedCommand);
            // IsExpanded drives both the body visibility here and the arrow icon below, so the two
            // stay in step.
            bindingSet.BindVisibility(CollapsibleGroup, vm => vm.IsExpanded);

            // For example, IsExpanded true shows ic_up_arrow_thin (panel open) and false shows
            // ic_down_arrow_thin.
            bindingSet.BindDrawableId(ArrowImageView, vm => vm.IsExpanded, isExpanded =>
                isExpanded
                        ? Resource.Drawable.ic_up_arrow_thin
                        : Resource.Drawable.ic_down_arrow_thin);

            // The first expression supplies the item list and the second the two-way selected
            // item.
            bindingSet.BindComboBox(LeverageComboBox, vm => vm.Leverages, vm => vm.Leverage);
            bindingSet.BindComboBox(AccountTypeComboBox, vm => vm.AccountArrangements, vm => vm.SelectedAccountArrangementType);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Leverage items are shown as text through the shared converter instance. Account-type
            // items are shown by their Title.
            LeverageComboBox.Adapter.SetPlainTextItemView<LeverageViewModel>(LeverageViewModelToStringConverter.Instance);
            AccountTypeComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<AccountArrangementType>>((IListOptionViewModelWithValue<AccountArrangementType> wrapper) => wrapper.Title);
        }

        protected override void Localize()
        {
            base.Localize();

            // The labels are set once from MobileStrings rather than bound, so they do not follow
            // later view model changes.
            TitleTextView.Text = MobileStrings.AdvancedAccountSettings;
            AccountTypeTitleTextView.Text = MobileStrings.AccountType;
            LeverageTitleTextView.Text = MobileStrings.Leverage;
            SwapFreeCheckbox.Text = MobileStrings.CreateAccountView_ShariahCompliantSwapFree;
        }
    }
}
