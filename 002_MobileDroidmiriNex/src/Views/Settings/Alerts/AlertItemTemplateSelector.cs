/*
 * Picks a list item layout and view holder for each alert settings row. GetItemKind sorts a row's
 * view model into an AlertTypeKind, and the two dictionaries below map that kind to a layout
 * resource and to a factory that builds the row's view holder. All three kinds have entries in
 * both dictionaries.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings.Alerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Commands;
using BindingSetExtensions = Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertItemTemplateSelector : TemplateSelectorBase<AlertTypeKind>
    {
        protected override AlertTypeKind GetItemKind(object item)
        {
            // The checks run in this order, so an item implementing more than one of these
            // interfaces gets the first matching kind. A null item matches none of them and fails
            // at item.GetType() in the throw below.
            if (item is IMarginCallEmailAlertViewModel)
            {
                return AlertTypeKind.MarginCall;
            }
            else if (item is IPushAndEmailAlertViewModel)
            {
                return AlertTypeKind.PushAndEmail;
            }
            else if (item is IEmailAlertViewModel)
            {
                return AlertTypeKind.EmailOnly;
            }
            else
            {
                throw new InvalidOperationException($"Can't determinate alert type kind for {item.GetType()}");
            }
        }

        /// <summary>
        /// All three kinds share one layout resource, so rows differ only by the view holder their
        /// factory creates.
        /// </summary>
        protected override Dictionary<AlertTypeKind, int> ViewKindToLayoutIdDictionary { get; }
            = new Dictionary<AlertTypeKind, int>
            {
                { AlertTypeKind.EmailOnly, 2131427872},
                { AlertTypeKind.PushAndEmail, 2131427872},
                { AlertTypeKind.MarginCall, 2131427872},
            };

        /// <summary>
        /// Each factory receives the inflated row view and a context and wraps them in the holder
        /// type for that kind.
        /// </summary>
        protected override Dictionary<AlertTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; }
            = new Dictionary<AlertTypeKind, ViewHolderFactory>
            {
                {
                    AlertTypeKind.EmailOnly,
                    (view, context) => new EmailAlertItemViewHolder<EmailStatementSettingViewModel>(view,
                        context)
                },
                {
                    AlertTypeKind.PushAndEmail,
                    (view, context) => new PushAndEmailAlertItemViewHolder<EmailAlertViewModel>(view,
                        context)
                },
                {
                    AlertTypeKind.MarginCall,
                    (view, context) => new MarginCallAlertItemViewHolder<MarginCallEmailAlertViewModel>(view,
                        context)
                }
            };
    }
}
