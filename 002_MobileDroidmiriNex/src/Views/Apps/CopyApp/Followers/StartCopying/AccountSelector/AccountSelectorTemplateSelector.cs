/*
 * Tells a combo box how to render account selector entries. Each item view model maps to a view
 * type: broker entries are 0 and parent accounts are 1. Each view type then maps to a layout id
 * and to a factory that builds the matching BaseListItemView. IsClickable returns true only for
 * type 1. The selected item is always drawn as a ParentAccountItemView with its own layout.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public class AccountSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox, IMvxTemplateSelector
    {
        /// <summary>
        /// These are named ids for the two view types. The switches below use the literals 0 and 1
        /// directly, so those values must stay in step with these constants.
        /// </summary>
        private const int BrokerItemId = 0;
        private const int ParentAccountItemId = 1;

        /// <summary>
        /// Any other view model type throws ArgumentOutOfRangeException, so every item in the
        /// source must implement one of the two interfaces.
        /// </summary>
        public int GetItemViewType(object viewModel) => viewModel switch
        {
            IBrokerAccountSelectorItemViewModel _ => 0,
            IParentAccountSelectorItemViewModel _ => 1,
            _ => throw new ArgumentOutOfRangeException(),
        };

        public int GetItemLayoutId(int viewTypeId) => viewTypeId switch
        {
            0 => 2131427506,
            1 => 2131427513,
            _ => throw new ArgumentOutOfRangeException(),
        };

        public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType) => viewType switch
        {
            0 => new Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>(CreateBrokerItemView),
            1 => new Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView>(CreateParentAccountItemView),
            _ => throw new ArgumentOutOfRangeException(),
        };

        public bool IsClickable(int viewType) => viewType == 1;

        public BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        {
            // Only parent accounts can be shown as the selected item. Any other context throws
            // with its type name as the message. A null context fails at GetType instead, with a
            // NullReferenceException.
            if (!(dataContext is IParentAccountSelectorItemViewModel))
                throw new ArgumentException(dataContext.GetType().ToString());
            var parentAccountItemView = new ParentAccountItemView(layoutInflaterHolder, dataContext, parent, 2131427520);
            parentAccountItemView.Initialize();
            return parentAccountItemView;
        }
        private static BaseListItemView CreateBrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) => new BrokerItemView(layoutInflaterHolder, dataContext, parent, templateId);

        private static BaseListItemView CreateParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) => new ParentAccountItemView(layoutInflaterHolder, dataContext, parent, templateId);
    }
}
