/*
 * Builds a dialog that lists brokers with the accounts under each of them, using MvvmCross fluent
 * bindings. The fragment binds the broker list to Brokers and gives it a creator for broker row
 * holders. Each broker holder then binds its own inner list to that broker's Accounts, using
 * account row holders. Both the Cancel button and a touch outside the dialog run the view model's
 * CancelCommand, and clicking an account row runs that account's ClickCommand.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class SelectInvestmentDialogFragment : BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_select_investment;
        /// <summary>
        /// Touches outside are allowed to cancel, and they are routed to CancelCommand through the
        /// TouchedOutside binding.
        /// </summary>
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<ISelectInvestmentDialogFragmentViewModel>, ISelectInvestmentDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The creator is set before the items source is bound, so rows for the broker list are
            // built as broker holders.
            BrokersList.SetViewHolderCreator((itemView, context) => new SelectInvestmentDialogFragmentBrokersListItemHolder(itemView, context));
            bindingSet.BindItemsSource(BrokersList, vm => vm.Brokers);
            bindingSet.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
            // The target is named by string, so the fragment has to expose a bindable
            // TouchedOutside property or event under that exact name.
            bindingSet.Bind(this).For("TouchedOutside").To((ISelectInvestmentDialogFragmentViewModel vm) => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            Title.Text = LocalizedStrings.MobileStrings.SelectInvestment;
            CancelButton.Text = LocalizedStrings.MobileStrings.Cancel;
        }

        /// <summary>
        /// Each view property calls FindViewById on every access instead of caching the view.
        /// </summary>
        private DecoratedRecyclerView BrokersList => FindViewById<DecoratedRecyclerView>(Resource.Id.LstBrokers);
        private TextView Title => FindViewById<TextView>(Resource.Id.LblTitle);
        private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.BtnCancel);
    }

    /// <summary>
    /// Binds one account row inside a broker's list, and the whole row view acts as the button for
    /// that account.
    /// </summary>
    public class SelectInvestmentDialogFragmentAccountsListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>
    {
        public SelectInvestmentDialogFragmentAccountsListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>, ISelectInvestmentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title);

            // The icon follows IsLive: true shows the LiveSign mipmap and false shows DemoSign.
            bindingSet.BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive, isLive => isLive ? Resource.Mipmap.LiveSign : Resource.Mipmap.DemoSign);

            bindingSet.BindText(ParentAccountDetailsTextView, vm => vm.AccountViewModel.Details);

            bindingSet.BindText(Title, vm => vm.CopyTradingAccountText);

            // The command is bound to the row's root view, so both a tap on the row and the row's
            // enabled state follow ClickCommand.
            bindingSet.BindClickAndEnability(view, vm => vm.ClickCommand);
        }

        private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.LblLogin);
        private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.LblAccountIcon);
        private TextView ParentAccountDetailsTextView => FindViewById<TextView>(Resource.Id.LblParentData);
        private TextView Title => FindViewById<TextView>(Resource.Id.LblTitle);
    }

    /// <summary>
    /// Binds one broker row, which holds a nested list of its accounts.
    /// </summary>
    public class SelectInvestmentDialogFragmentBrokersListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>
    {
        public SelectInvestmentDialogFragmentBrokersListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>, ISelectInvestmentBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each broker row sets up its own inner list so that account rows are built with the
            // account holder.
            AccountsList.SetViewHolderCreator((itemView, context) => new SelectInvestmentDialogFragmentAccountsListItemHolder(itemView, context));
            bindingSet.BindItemsSource(AccountsList, vm => vm.Accounts);

            bindingSet.BindText(Title, vm => vm.Title);
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.LblTitle);
        private DecoratedRecyclerView AccountsList => FindViewById<DecoratedRecyclerView>(Resource.Id.LstAccounts);
    }
}
