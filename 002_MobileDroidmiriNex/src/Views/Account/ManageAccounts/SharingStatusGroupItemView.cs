/*
 * List item view that binds the Title of a sharing-status group view model to the text view with
 * id text in its inflated template. LinkedAccountsSelectorTemplateSelector creates it for view
 * type 0 and passes in the template id chosen for that type.
 */
using System;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class SharingStatusGroupItemView : BaseListItemView<SharingStatusGroupItemView, IAccountSharingStatusGroupViewModel>
    {
        public SharingStatusGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The base bindings are added first, and the title binding then joins the same set.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SharingStatusGroupItemView, IAccountSharingStatusGroupViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(StatusTextView, vm => vm.Title);
        }

        /// <summary>
        /// The text view is searched for inside Content, the inflated template, on every access, so
        /// the template must contain an id named text.
        /// </summary>
        private TextView StatusTextView => Content.FindViewById<TextView>(Resource.Id.text);
        private bool DoNotMoveRegion => throw new InvalidOperationException();
    }
}
