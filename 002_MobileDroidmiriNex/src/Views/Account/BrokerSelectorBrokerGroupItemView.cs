/*
 * Draws a header row in the broker selector, showing one group's title. BrokerItemTemplateSelector
 * creates it for view type 0 and does not mark it clickable.
 */
using Android.Widget;
using Mobile.ViewModels.CreateAccount;
using System;
using TApp = Android.App.Application;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class BrokerSelectorBrokerGroupItemView : BaseListItemView<BrokerSelectorBrokerGroupItemView, IBrokerGroupItemSelectorViewModel>
    {
        public BrokerSelectorBrokerGroupItemView(
            global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            Android.Views.ViewGroup parent,
            int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        { }

        /// <summary>
        /// The lookup runs against Content, the inflated row layout, on every access, and is not
        /// cached.
        /// </summary>
        private TextView GroupTitleTextView => Content.FindViewById<TextView>(Resource.Id.brokerGroupTitleTextView);

        #region Overrides

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BrokerSelectorBrokerGroupItemView, IBrokerGroupItemSelectorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The text follows the view model's Title through binding, so renaming a group needs
            // no change here.
            bindingSet.BindText(GroupTitleTextView, vm => vm.Title);
        }

        #endregion Overrides

        #region Read only properties

        private bool DoNotMoveRegion => throw new InvalidOperationException();

        #endregion Read only properties
    }
}
