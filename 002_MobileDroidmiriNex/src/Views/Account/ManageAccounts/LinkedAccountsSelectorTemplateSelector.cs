/*
 * Maps each item of a combo-box list to a view. A sharing-status group view model gets view type 0
 * and a linked account view model gets type 1. That type then picks both the layout resource and
 * the factory that builds the item view. The three switches must agree on the ids: an id handled
 * in one but missing from another throws ArgumentOutOfRangeException in that switch. Only account
 * rows report as clickable. The view for the current selection is built separately, from a linked
 * account view model and a header layout.
 */
using System;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding.Droid.Views;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.Droid.miriNex.Views.Account.Selector;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountsSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox
    {
        /// <summary>
        /// These type ids are shared by every switch below. They only need to differ from each
        /// other.
        /// </summary>
        private const int SharingStatusGroupItemId = 0;
        private const int AccountItemId = 1;

        /// <summary>
        /// Patterns are tested in order, so an object implementing both interfaces gets type 0 and
        /// is shown as a group row.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            return viewModel switch
            {
                IAccountSharingStatusGroupViewModel _ => SharingStatusGroupItemId,
                ILinkedAccountViewModel _ => AccountItemId,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            return viewTypeId switch
            {
                SharingStatusGroupItemId => Resource.Layout.manage_accounts_selector_item_sharing_status_group,
                AccountItemId => Resource.Layout.manage_accounts_selector_item,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public Func<IMvxLayoutInflaterHolder, object, Android.Views.ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
        {
            return viewType switch
            {
                SharingStatusGroupItemId => SharingStatusGroupItemView,
                AccountItemId => CreateAccountItemView,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        public bool IsClickable(int viewType)
        {
            return viewType == AccountItemId;
        }
        /// <summary>
        /// The selected item always uses the header layout, never the row layout. A data context
        /// that is not a linked account throws ArgumentException carrying its runtime type name.
        /// </summary>
        public virtual BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent)
        {
            if (!(dataContext is ILinkedAccountViewModel))
                throw new ArgumentException(dataContext.GetType().ToString());
            var view = new LinkedAccountHeaderView(layoutInflaterHolder, dataContext, parent, Resource.Layout.manage_accounts_selector_item_header);
            view.Initialize();
            return view;
        
        }
        private static BaseListItemView SharingStatusGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
        {
            return new SharingStatusGroupItemView(layoutInflaterHolder, dataContext, parent, templateId);
        }
        /// <summary>
        /// Unlike the group factory above, this factory goes through
        /// LinkedAccountItemView.CreateAndInitialize instead of calling a constructor directly.
        /// </summary>
        private static BaseListItemView CreateAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
        {
            return LinkedAccountItemView.CreateAndInitialize(layoutInflaterHolder, dataContext, parent, templateId);
        }
    }
}
