/*
 * Builds the navigation menu header: trader id, header text, a linked-accounts combo box and a
 * logo that runs a troubleshooting command. Both the inflated layout and the extent of the
 * bindings follow the build's broker flag, read from DroidBuildConfiguration. In the Elronex case,
 * CreateBindings adds an account-opening click and stops there. Otherwise it binds the user name
 * and makes every view referenced by the manage-accounts group open account management.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.Menu;
using MvvmCross.Binding.BindingContext;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.NavigationHeaderView")]
    public class NavigationHeaderView : BindableView<NavigationHeaderView, INavigationHeaderViewModel>
    {
        public override InflatePriority InflatePriority { get; } = InflatePriority.High;

        public NavigationHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The Elronex layout must also contain every view looked up in CreateBindings before its
        /// early return, or those lookups come back null.
        /// </summary>
        protected override int LayoutId => IsElronexLayout ? Resource.Layout.MainMenu_NavigationHeaderView_Elronex : Resource.Layout.MainMenu_NavigationHeaderView;

        /// <summary>
        /// Static and read on each access, so LayoutId and CreateBindings both see the same
        /// build-wide value and take matching branches.
        /// </summary>
        private static bool IsElronexLayout => DroidBuildConfiguration.Instance.IsElronexBroker;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<NavigationHeaderView, INavigationHeaderViewModel> bindingSet)
        {
            // The selector is assigned before the multi-layout combo box binding on the next line,
            // which fills the list from the linked accounts and tracks the current account.
            LinkedTradersList.ItemTemplateSelector = new LinkedAccountsSelectorTemplateSelector();
            bindingSet.BindComboBoxWithMultipleLayouts(LinkedTradersList, vm => vm.LinkedAccountsSelectorViewModel.Accounts, vm => vm.LinkedAccountsSelectorViewModel.CurrentAccount);

            bindingSet
                .BindText(CTraderIdTextView, vm => vm.CurrentCIdDetailsViewModel.CTraderId)
                .BindText(HeaderTextView, vm => vm.CurrentCIdDetailsViewModel.NavigationHeaderText)
                .BindClick(LogoImageView, vm => vm.TroubleshootingClickCommand);

            // The Elronex layout only gets the account-opening button; the user name and
            // manage-accounts bindings after this return are skipped, so those views need not
            // exist in that layout.
            if (IsElronexLayout)
            {
                bindingSet.BindClickAndEnabilityIgnoreQuickClick(CreateAccountButton, vm => vm.OpenAccountCommand);
                return;
            }
            
            bindingSet.BindText(UserNameTextView, vm => vm.CurrentCIdDetailsViewModel.UserName);

            // GetReferencedIds yields the ids listed in the ConstraintLayout group. Each id is
            // resolved with FindViewById and gets its own click binding, so a group with three
            // referenced ids gives three views that open manage accounts. A group with no ids adds
            // no bindings.
            ManageAccountsGroup.GetReferencedIds().Select(FindViewById).ForEach(view => bindingSet.BindClick(view, vm => vm.ShowManageAccountsCommand));
        }

        private TextView CTraderIdTextView => FindViewById<TextView>(Resource.Id.NavigationHeader_CTraderId);
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.NavigationHeader_Header);
        private ComboBoxWithMultipleLayouts LinkedTradersList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.NavigationHeader_LinkedAccounts);
        private TextView UserNameTextView => FindViewById<TextView>(Resource.Id.NavigationHeader_Username);
        private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.NavigationHeader_ManageAccountsGroup);
        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.NavigationHeader_LogoImageView);
        private View CreateAccountButton => FindViewById(Resource.Id.NavigationHeader_CreateAccountButton);
    }
}
