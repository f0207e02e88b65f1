/*
 * Builds the header view shown for the selected linked account in the alert settings account
 * selector, in place of the base selector's selected-item view.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Account.Selector;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertSettingsLinkedAccountsSelectorTemplateSelector : LinkedAccountsSelectorTemplateSelector
    {
        public override BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext, ViewGroup parent)
        {
            // Any data context that is not a linked account view model is rejected, with only its
            // type name as the message.
            if (!(dataContext is ILinkedAccountViewModel))
            {
                throw new ArgumentException($"{dataContext.GetType()}");
            }

            AlertsSettingsLinkedAccountHeaderView result =
                new AlertsSettingsLinkedAccountHeaderView(
                    layoutInflaterHolder,
                    dataContext,
                    parent,
                    2131427371);

            // The view is initialized here, before it is returned to the caller.
            result.Initialize();

            return result;
        }
    }
}
