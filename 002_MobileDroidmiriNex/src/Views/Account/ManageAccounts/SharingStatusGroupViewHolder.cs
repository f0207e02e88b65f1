/*
 * Recycler-view holder for a sharing-status group header. It binds the group view model's Title to
 * the text view with id status_text. TradingAccountsTemplateSelector creates it for the
 * SharedStatusGroup type and pairs it with the layout shared_status_group_template.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class SharingStatusGroupViewHolder : BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>
    {
        public SharingStatusGroupViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// The base is called first so its bindings are kept, and the title binding is added to the
        /// same set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>, IAccountSharingStatusGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(StatusTextView, vm => vm.Title);
        }

        /// <summary>
        /// The text view is looked up by id on the holder's view on each access, not cached.
        /// </summary>
        private TextView StatusTextView => FindViewById<TextView>(Resource.Id.status_text);

        private bool DoNotMoveRegion => throw new InvalidOperationException();
    }
}
